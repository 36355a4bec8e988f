/*
 * Keeps the retention bonus on offer and the time its wait began, stored as a timestamp in player
 * prefs. Init picks the bonus, keeping a stored start time if one exists, and starts a coroutine
 * that dispatches the seconds left every second. CollectItem applies the bonus through its
 * strategy, then Refresh picks the next bonus and restarts the wait.
 */
using System;
using System.Collections;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Utils;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    /// <summary>
    /// Offers one bonus from RetentionBonusConfig at a time; it can be collected once its wait,
    /// counted from a stored start time, has passed.
    /// </summary>
    [UsedImplicitly]
    public class RetentionBonusModel : IRetentionBonusModel
    {
        private const float TICK_SECONDS = 1f;
        private const string WAIT_START_KEY = "CalsaLio.Economy.RetentionBonus.Start";

        [Inject]
        private IConfigService config;
        [Inject]
        private IEconomyModel economy;
        [Inject]
        private RetentionBonusCollectedSignal onCollected;

        [Inject]
        public RetentionBonusTimerUpdateSignal OnTimerUpdate { get; private set; }
        [Inject]
        public RetentionBonusChangedSignal OnChangeBonus { get; private set; }

        private readonly LongPP waitStart = new LongPP(WAIT_START_KEY, 0L);

        private IBonusData bonusData;

        private RetentionBonusConfig Config => config.GetConfig<RetentionBonusConfig>();

        /// <summary>
        /// Seconds left are start plus wait minus now, floored at 0: start 1000, wait 3600, now
        /// 4000 gives 600; with no bonus chosen it is 0.
        /// </summary>
        public int SecondsToCollect => bonusData == null
            ? 0
            : (int) Math.Max(0, waitStart + bonusData.SecondsToClaim - DateTime.UtcNow.ToTimestamp());

        public void Init()
        {
            // Progress is kept only when a start time is already stored, so the wait carries over
            // across runs; on the first run it starts now.
            Refresh(HPlayerPrefs.HasKey(WAIT_START_KEY));
            // The tick loop is started only here, so Init is what begins timer updates.
            CoroutineManager.StartCoroutine(Tick());
        }

        public IBonusData GetBonusData()
        {
            return bonusData;
        }

        /// <summary>
        /// Once the wait is over: applies the bonus, starts the wait for the next one, then raises
        /// the collected signal.
        /// </summary>
        public void CollectItem()
        {
            if (SecondsToCollect > 0)
            {
                return;
            }

            // Captured first because Refresh replaces bonusData, and listeners must receive the
            // bonus actually collected.
            var collected = bonusData;
            collected.CollectingStrategy.Collect(collected, economy);
            // Picked after collecting, the item just unlocked is skipped, so the next unowned item
            // or soft currency follows.
            Refresh();
            onCollected.Dispatch(collected);
        }

        public bool IsItemInBonus(CustomizationID id)
        {
            // Checks the configured item list whether or not the item is owned.
            return Config.itemsBonuses.Any(b => b.customizationID.Equals(id));
        }

        public void Refresh(bool keepProgress = false)
        {
            var retentionConfig = Config;
            bonusData = ItemBonusData.Pick(retentionConfig.itemsBonuses, retentionConfig.softCurrencyBonus, economy);
            if (!keepProgress)
            {
                waitStart.Value = DateTime.UtcNow.ToTimestamp();
            }

            // Fires whether or not the pick changed, so listeners refresh the icon each time.
            OnChangeBonus.Dispatch();
        }

        private IEnumerator Tick()
        {
            while (true)
            {
                // Dispatches before waiting, so listeners get a value as soon as the loop starts.
                OnTimerUpdate.Dispatch(SecondsToCollect);
                yield return new WaitForSecondsRealtime(TICK_SECONDS);
            }
        }
    }
}

/*
 * A static entry point that gives game code access to five facades. Before Init runs every
 * property is null. Init first disposes whichever existing facades implement IDisposable, then
 * replaces all five with new instances built from the same instance provider. Each facade resolves
 * its models from that provider, so calling Init again rebinds everything to the new provider.
 */
using System;

namespace CalsaLio.API
{
    /// <summary>
    /// API
    /// </summary>
    public static class HApi
    {
        /// <summary>
        /// Гемплейный API
        /// </summary>
        public static HGameplay Gameplay { get; private set; }

        /// <summary>
        /// API экономики
        /// </summary>
        public static HEconomy Economy { get; private set; }

        /// <summary>
        /// Утилитарный API - переменные и методы, полезные в любом проекте
        /// </summary>
        public static HUtils Utils { get; private set; }

        /// <summary>
        /// Дополнительные действия для девелоперского меню
        /// </summary>
        public static HDevelopment Development { get; private set; }

        /// <summary>
        /// Api для работы с покупками реальной валюты (нажатиями кнопок покупки в главном меню)
        /// </summary>
        public static HPurchases Purchases { get; private set; }

        /// <summary>
        /// Инициализация API при помощи переданного инжектора
        /// </summary>
        /// <param name="instanceProvider">Инжектор, из которого нужно получить необходимые для работы с API классы</param>
        public static void Init(strange.framework.api.IInstanceProvider instanceProvider)
        {
            // Disposal has to happen before replacement: without it the old HEconomy would stay
            // subscribed to its signal and keep raising events alongside the new one.
            TryDispose(Gameplay);
            TryDispose(Economy);
            TryDispose(Utils);
            TryDispose(Development);
            TryDispose(Purchases);
            Gameplay = new HGameplay(instanceProvider);
            Economy = new HEconomy(instanceProvider);
            Utils = new HUtils(instanceProvider);
            Development = new HDevelopment(instanceProvider);
            Purchases = new HPurchases(instanceProvider);
        }

        private static void TryDispose(object target)
        {
            // Null on the first Init, and facades that are not disposable, are simply skipped.
            if (target is IDisposable disposable)
                disposable.Dispose();
        }
    }
}

/*
 * A pooled coin pickup that pops in with particles on Refresh and then counts down its lifetime.
 * Any 2D trigger contact flies it to near the top-right corner, adds one soft-currency unit and
 * despawns it. Running out of time or a level finishing shrinks it away with no reward. isEnding
 * keeps these two endings exclusive, and a pause freezes the countdown, the animator and the
 * transform's tweens.
 */
using DG.Tweening;
using Planes.CoreModules;
using Planes.ObjectPool;
using Planes.Sound;
using Planes.Utilities;
using static Planes.Utilities.ScreenBounds.ScreenWorldPoints;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Planes.Game.SoftCurrency
{
	public class Collectible : MonoBehaviour, IPoolObject
	{
		/// <summary>
		/// True once collected or hiding; it blocks a second trigger or Hide from ending this
		/// again.
		/// </summary>
		private bool isEnding;

		[SerializeField]
		private float lifeTime;

		[SerializeField]
		private int collectVelocity;

		[SerializeField]
		private GameObject showParticles;

		private Animator anim;

		/// <summary>
		/// Set only by pause events; while it is true the lifetime countdown stops.
		/// </summary>
		private bool isGamePaused;

		private float timeLeftToHide;

		/// <summary>
		/// Holds the animator speed from before a pause and restores it on resume, so a pause
		/// during collection keeps the speed of 5.
		/// </summary>
		private float savedAnimSpeed = 1;

		private void Awake()
		{
			anim = GetComponent<Animator>();
			gameObject.GetOrAddComponent<PauseListener>().AddPauseAction(OnPause);
			// Subscribed once for the object's whole life, pooled reuses included. A level end
			// hides the coin unless it is already ending.
			Core.Game.onLevelFinished += Hide;
		}

		public void Refresh()
		{
			timeLeftToHide = lifeTime;
			anim.speed = 1;
			isEnding = false;
			Show();
		}

		private void OnPause(bool isPaused)
		{
			if (isPaused)
			{
				isGamePaused = true;
				savedAnimSpeed = anim.speed;
				anim.speed = 0;
				transform.DOPause();
			}
			else
			{
				isGamePaused = false;

				anim.speed = savedAnimSpeed;
				transform.DOPlay();
			}
		}

		private void OnTriggerEnter2D(Collider2D other)
		{
			if (!isEnding)
			{
				CollectAndHide();
			}
		}

		private void CollectAndHide()
		{
			isEnding = true;
			AnimateCollection();
			PlayCollectSound();
		}

		private static void PlayCollectSound()
		{
			SoundController.Instance.PlaySound(SoundType.CoinCollected);
		}

		private void Update()
		{
			if (!isGamePaused)
			{
				// Counts unscaled time, like the tweens' SetUpdate(true), so a zero timeScale does
				// not stop it; only the pause flag does.
				timeLeftToHide -= Time.unscaledDeltaTime;
			}

			// Once time is up, Hide is called every frame, but it returns at once after the first
			// call sets isEnding.
			if (timeLeftToHide <= 0)
			{
				Hide();
			}
		}


		private void Show()
		{
			PlayParticles();
			transform.localScale = Vector3.zero;
			// Scales from zero to 1.3 over 0.3 s, then settles to 1 over 0.15 s, ignoring
			// timeScale.
			DOTween.Sequence().Append(transform.DOScale(1.3f, 0.3f))
				.Append(transform.DOScale(1f, 0.15f)).SetUpdate(true);
		}

		private void PlayParticles()
		{
			Transform part = PlanesSingleton<ObjectPool.ObjectPool>.Instance.Spawn<Transform>(showParticles);
			part.SetParent(transform);
			part.transform.localPosition = Vector3.zero;
		}

		private void AnimateCollection()
		{
			anim.speed = 5;
			// The target sits 0.8 world units in from the top-right screen corner on both axes.
			var targetPoint = ScreenBounds.RightUpper - Vector2.one * 0.8f;

			// DevUtils.GetTime derives the flight duration from collectVelocity and the distance
			// to the target, and the linear ease keeps the speed even along the way.
			var length = DevUtils.GetTime(collectVelocity, Vector3.Distance(targetPoint, transform.position));
			transform.DOMove(targetPoint, length).SetEase(Ease.Linear).SetUpdate(true)
				.OnComplete(AddCurrencyAndDespawn);
		}

		private void Hide()
		{
			if (isEnding)
			{
				return;
			}
			isEnding = true;
			// Shrinks to zero over 0.3 s, then returns to the pool without adding currency.
			DOTween.Sequence().Append(transform.DOScale(0, 0.3f)).SetUpdate(true)
				.OnComplete(Despawn);
		}

		private void AddCurrencyAndDespawn()
		{
			AddCurrency();
			Despawn();
		}

		private void AddCurrency()
		{
			CalsaLio.API.HApi.Economy.AddSoftCurrency(1);
		}

		private void Despawn()
		{
			PlanesSingleton<ObjectPool.ObjectPool>.Instance.Despawn(gameObject);
		}

		private void OnDestroy()
		{
			// Unsubscribes only while a Core instance still exists.
			if (PlanesSingleton<Core>.Instance != null)
			{
				Core.Game.onLevelFinished -= Hide;
			}
		}
	}
}

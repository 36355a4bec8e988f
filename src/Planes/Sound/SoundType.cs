/*
 * Enums for sound kinds and for an Ordered or Random pool choice.
 */
namespace Planes.Sound
{
	public enum SoundType
	{
		Crash,
		Alarm,
		CoinCollected
	}

	public enum PoolType
	{
		Ordered,
		Random
	}
}

/*
 * Strip kinds; LevelSpawner sends every non-plane value to the heli pad.
 */
namespace Planes.Game.Landing
{
	public enum LandStripType
	{
		PlaneBig,
		PlaneSmall,
		Helicopter
	}
}

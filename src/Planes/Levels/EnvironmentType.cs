/*
 * Environment kinds; LevelSpawner uses the first prefab set whose type matches.
 */
namespace Planes.Levels
{
	public enum EnvironmentType
	{
		Countryside,
		Seaside
	}
}

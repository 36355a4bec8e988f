namespace Planes.ObjectPool
{
	/// <summary>
	/// Reset by the pool each time the object is spawned.
	/// </summary>
	public interface IPoolObject
	{
		void Refresh();
	}
}

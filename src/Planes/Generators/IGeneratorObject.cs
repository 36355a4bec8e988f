/*
 * Contract for objects exposing one parameterless GeneratorAction callback.
 */
namespace Planes.Generators
{
	public interface IGeneratorObject
	{
		void GeneratorAction();
	}
}

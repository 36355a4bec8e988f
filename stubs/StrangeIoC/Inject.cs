// Stand-in for StrangeIoC's global [Inject] attribute: marks fields and properties, of any access,
// that the injector fills, optionally from a named binding.
using System;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class InjectAttribute : Attribute
{
	public InjectAttribute()
	{
	}

	public InjectAttribute(object name)
	{
		this.name = name;
	}

	public object name { get; }
}

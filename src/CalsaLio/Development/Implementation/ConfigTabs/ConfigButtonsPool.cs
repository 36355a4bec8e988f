/*
 * Pool of config header buttons that are reused each time the configs window is repopulated.
 */
namespace CalsaLio.Development.Implementation.ConfigTabs
{
	public class ConfigButtonsPool : MonoPool<ConfigButton>
	{
	}
}

// Imported by Zoomer, which uses nothing from it.
namespace Planes.Game.Aircrafts.OnScreenData
{
}

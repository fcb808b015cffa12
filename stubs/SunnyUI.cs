// Stand-in for the SunnyUI library: only the namespace that the usings name.
namespace SunnyUI
{
}

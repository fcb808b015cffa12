// Stand-in for the SunnyUI library: the namespace that the usings name; nothing in it is called.
namespace SunnyUI
{
}

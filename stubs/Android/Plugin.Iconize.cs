// Stand-in for Plugin.Iconize, which is not served for this platform: it keeps the icon font
// modules registered with it.
using System.Collections.Generic;

namespace Plugin.Iconize
{
    public interface IIconModule
    {
    }

    public static class Iconize
    {
        public static IList<IIconModule> Modules { get; } = new List<IIconModule>();

        public static void With(IIconModule module)
        {
            Modules.Add(module);
        }
    }
}

namespace Plugin.Iconize.Fonts
{
    public class FontAwesomeModule : IIconModule
    {
    }
}

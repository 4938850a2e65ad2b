// Stand-in for the I2.Loc localisation plug-in, not the plug-in itself: it translates terms from the
// game's term file, Terms.csv (term,translation lines), beside the program.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace I2.Loc;

public static class LocalizationManager
{
    private static Dictionary<string, string> _terms;

    public static string GetTermTranslation(string term)
    {
        _terms = _terms ?? File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "Terms.csv"))
            .Select(line => line.Split(',', 2)).ToDictionary(p => p[0], p => p[1]);
        return _terms.GetValueOrDefault(term);
    }
}

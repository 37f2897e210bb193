/*
 * Strips every &nbsp; entity from a string, ignoring letter case.
 */
using System;
using System.Text.RegularExpressions;
public static class RemoveNBSP
{
    public static string Remove(string s)
    {
        return Regex.Replace(s, @"(&nbsp;)", string.Empty, RegexOptions.IgnoreCase);

    }
}

/*
 * Sorts redirect settings so non-group redirects come before group redirects, then by CalledNumber
 * within each kind.
 */
using System;
using System.Collections.Generic;

using de.cyteren.integration.uci.java.v30.types;

namespace UccAPI
{
    public class UccRedirectSettingComparer : IComparer<UccRedirectSetting>
    {
        public int Compare(UccRedirectSetting x, UccRedirectSetting y)
        {
            if (x.IsGroupRedirect != y.IsGroupRedirect)
            {
                if (x.IsGroupRedirect)
                {
                    return 1;
                }

                return -1;
            }

            // Culture-sensitive string comparison of the called numbers.
            return x.CalledNumber.CompareTo(y.CalledNumber);
        }
    }
}

/*
 * Orders IP addresses numerically, byte by byte, and honours SortDirection. Addresses with fewer
 * bytes sort first when ascending, and a pair where either value is not an IPAddress compares as
 * equal.
 */
using System;
using System.ComponentModel;
using System.Net;

namespace GALVETIX.Watch.UI.WPF.Behaviours.Sorting
{
    public class IPAddressComparer : ICustomSorter
    {
        public int Compare(object x, object y)
        {
            var ipX = x as IPAddress;
            var ipY = y as IPAddress;

            if (ipX != null && ipY != null)
            {
                var ip1 = ipX.ToString();
                var ip2 = ipY.ToString();
                var ip_1_parts = ipX.GetAddressBytes();
                var ip_2_parts = ipY.GetAddressBytes();
                if (ip_1_parts.Length != ip_2_parts.Length)
                {
                    // IPv4 against IPv6 ascending gives 4 - 16 = -12, so IPv4 comes first.
                    return SortDirection == ListSortDirection.Ascending ? ip_1_parts.Length - ip_2_parts.Length : ip_2_parts.Length - ip_1_parts.Length;
                }
                var i = 0;
                foreach (var part in ip_1_parts)
                {
                    var p1 = (int)part;
                    var p2 = (int)ip_2_parts[i];
                    if (p1 != p2)
                    {
                        // Descending order swaps the subtraction.
                        return SortDirection == ListSortDirection.Ascending ? p1 - p2 : p2 - p1;
                    }
                    i++;
                }
                return 0;
            }

            return 0;
        }

        public ListSortDirection SortDirection { get; set; }
    }
}

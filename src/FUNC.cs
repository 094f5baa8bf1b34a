/*
 * Collision tests for two axis-aligned rectangles, each given by a centre and half-sizes, and for
 * two circles; both tests count touching edges as a hit.
 */
using System;

using DxLibDLL;

namespace bit_sim
{
    class FUNC
    {
        public static bool HitCheckRR(double dＸ１, double dＹ１, int iサイズＸ１, int iサイズＹ１, double dＸ２, double dＹ２, int iサイズＸ２, int iサイズＹ２)
        {

            if ((dＸ１ - iサイズＸ１ <= dＸ２ + iサイズＸ２) && (dＸ１ + iサイズＸ１ >= dＸ２ - iサイズＸ２) &&
                 (dＹ１ - iサイズＹ１ <= dＹ２ + iサイズＹ２) && (dＹ１ + iサイズＹ１ >= dＹ２ - iサイズＹ２))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool HitCheckCC(double dＸ１, double dＹ１, int i半径１, double dＸ２, double dＹ２, int i半径２)
        {

            // Squared distance is compared with the squared radius sum, so no square root is
            // needed; radii 3 and 4 at distance exactly 7 still hit.
            if (Math.Pow(dＸ１ - dＸ２, 2) + Math.Pow(dＹ１ - dＹ２, 2) <= Math.Pow(i半径１ + i半径２, 2))
            {
                return true;
            }
            else
            {
                return false;
            }
        }



    }
}

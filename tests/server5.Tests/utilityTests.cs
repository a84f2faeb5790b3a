/*
 * Tests utility's 2D helpers: limited-step movement toward a target, ellipse membership and
 * rectangle membership.
 */
using nutilitywpf2D;
using System.Windows;
using Xunit;

namespace server5.Tests
{
    public class utilityTests
    {
        [Fact]
        public void pohyb_steps_towards_the_target_and_stops_on_it()
        {
            long x = 0, y = 20;
            // From (0,20) toward (7,12) with step 5, each axis moves at most 5, giving (5,15). The
            // second call lands exactly on the target without overshooting.
            utility.pohyb(ref x, ref y, 7, 12, 5);
            Assert.Equal(5, x);
            Assert.Equal(15, y);
            utility.pohyb(ref x, ref y, 7, 12, 5);
            Assert.Equal(7, x);
            Assert.Equal(12, y);

            Vector v = new Vector(10, 0);
            // From (10,0) to (3,4), x moves the full 5, while y needs only 4 and gets there.
            utility.pohyb(ref v, new Vector(3, 4), 5);
            Assert.Equal(new Vector(5, 4), v);
            utility.pohyb(ref v, new Vector(3, 4), 5);
            Assert.Equal(new Vector(3, 4), v);
        }

        [Fact]
        public void inelipsa_counts_the_boundary_in_and_scales_the_y_radius()
        {
            Point a = new Point(100, 100);
            // With radius 10 and factor 0.5, the y radius is 5. A point on the boundary counts as
            // inside, so a y offset of 5 is in and 6 is out.
            Assert.True(utility.inelipsa(a, 10, new Point(110, 100), 0.5));
            Assert.True(utility.inelipsa(a, 10, new Point(100, 105), 0.5));
            Assert.False(utility.inelipsa(a, 10, new Point(100, 106), 0.5));
        }

        [Fact]
        public void inobdelnikoblast_takes_corners_in_any_order_and_leaves_edges_out()
        {
            // The point comes first, and the corners are given as (10,10) then (0,0).
            Assert.True(utility.inobdelnikoblast(5, 5, 10, 10, 0, 0));
            // A point on the edge x=10 is outside.
            Assert.False(utility.inobdelnikoblast(10, 5, 0, 0, 10, 10));
            Assert.False(utility.inobdelnikoblast(11, 5, 0, 0, 10, 10));
        }
    }
}

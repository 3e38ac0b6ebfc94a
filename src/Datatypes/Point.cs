/*
 * Integer grid coordinate used as a chunk key. Equals compares x and y, so List.Contains finds a
 * matching chunk. ToString prints, for example, "3:-2".
 */
namespace Datatypes {
    public struct Point {
        public int x;
        public int y;

        public Point(int _x = 0, int _y = 0) {
            this.x = _x;
            this.y = _y;
        }

        public override bool Equals(object obj) {
            if (!(obj is Point))
                return false;
            Point point = (Point)obj;
            return this.x == point.x && this.y == point.y;
        }

        public override int GetHashCode() {
            // Mixes both components so that equal points always get equal hashes.
            var hashCode = 1502939027;
            hashCode = hashCode * -1521134295 + x.GetHashCode();
            hashCode = hashCode * -1521134295 + y.GetHashCode();
            return hashCode;
        }

        public override string ToString() {
            return x + ":" + y;
        }
    }
}

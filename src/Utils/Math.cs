using UnityEngine;

namespace Utils {
	/// <summary>
	/// Utility code for manipulating vectors and other numbers
	/// </summary>
    public struct Math {
        /// <summary>
        /// Returns degrees in (-180, 180], measured counterclockwise from +x. A zero vector gives
        /// -90.
        /// </summary>
        public static float VectorToAngle(float x, float y) {
            if(x == 0) {
                return y > 0 ? 90 : -90;
            }
            float angle = Mathf.Atan(y / x) / Mathf.PI * 180;
            if(x > 0) {
                return angle;
            }
            // Atan only covers the right half-plane, so shift by 180 toward zero: (-1, 1) gives
            // -45 + 180 = 135, and (-1, 0) gives 180.
            return angle + (y < 0 ? -180 : 180);
        }

        public static float VectorToAngle(Vector2 _vect) {
            return VectorToAngle(_vect.x, _vect.y);
        }

        public static Vector2 AngleToVector(float _angle) {
            return new Vector2(Mathf.Cos(_angle / 180 * Mathf.PI), Mathf.Sin(_angle / 180 * Mathf.PI));
        }

        /// <summary>
        /// Returns +1 or -1 at random with 50% probability.
        /// </summary>
        /// <returns>+1 or -1 with 50% probability.</returns>
        public static int RandomSign() {
            // Random.value rounds to 0 or 1, which maps to -1 or +1.
            return Mathf.RoundToInt(Random.value) * 2 - 1;
        }
    }
}

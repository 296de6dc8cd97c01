// Stand-in for the Unity engine, the host the game runs in, which is not here: only the math and
// transform members the view models read.
namespace UnityEngine
{
    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)System.Math.Floor(f);
        }
    }

    public struct Vector3
    {
        public float x;

        public float y;

        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", this.x, this.y, this.z);
        }
    }

    public class Transform
    {
        public Vector3 position;
    }

    /// <summary>
    /// A view in the scene; here it only carries its transform.
    /// </summary>
    public class MonoBehaviour
    {
        public Transform transform = new Transform();
    }
}

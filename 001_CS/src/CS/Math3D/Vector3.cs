namespace CS.Math3D
{
    /// <summary>
    /// A point or a rotation in the simulator's space. A class, so that callers can set
    /// X, Y, Z through a property; XML-serialisable, as the map configs store it.
    /// </summary>
    public class Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3() { }

        public Vector3(float x, float y, float z)
        {
            X = x; Y = y; Z = z;
        }
    }

    /// <summary>
    /// Four floats: an RGBA colour in the map configs.
    /// </summary>
    public class Vector4
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Vector4() { }

        public Vector4(float x, float y, float z, float w)
        {
            X = x; Y = y; Z = z; W = w;
        }
    }

    /// <summary>
    /// A position as stored in the map parameters.
    /// </summary>
    public class MyVector3
    {
        public float X;
        public float Y;
        public float Z;

        public MyVector3() { }

        public MyVector3(float x, float y, float z)
        {
            X = x; Y = y; Z = z;
        }
    }

    /// <summary>
    /// A colour as stored in the map parameters.
    /// </summary>
    public class MyColor
    {
        public float R;
        public float G;
        public float B;
        public float A = 1f;
    }

    /// <summary>
    /// A pose: position X, Y, Z and rotation rX, rY, rZ.
    /// </summary>
    public class CVector6
    {
        public float X;
        public float Y;
        public float Z;
        public float rX;
        public float rY;
        public float rZ;

        public CVector6() { }

        public CVector6(float x, float y, float z, float rx, float ry, float rz)
        {
            X = x; Y = y; Z = z; rX = rx; rY = ry; rZ = rz;
        }

        public CVector6 Clone()
        {
            return new CVector6(X, Y, Z, rX, rY, rZ);
        }
    }
}

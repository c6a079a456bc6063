// Stand-in for Emgu CV's array interfaces (IInputArray, IOutputArray, IInputOutputArray) and the vectors
// (Emgu.CV.Util.VectorOfMat, VectorOfInt) the code hands to the recognizer.
using System;

namespace Emgu.CV
{
    public interface IInputArray { }
    public interface IOutputArray { }
    public interface IInputOutputArray : IInputArray, IOutputArray { }

    internal interface IHasMat
    {
        Mat Mat { get; }
    }

    internal static class ArrayHelper
    {
        internal static Mat ToMat(object array)
        {
            if (array is Mat mat) return mat;
            if (array is IHasMat image) return image.Mat;
            throw new ArgumentException("Unsupported array type: " + array?.GetType());
        }
    }
}

namespace Emgu.CV.Util
{
    public class VectorOfMat : IInputArray, IDisposable
    {
        internal readonly Mat[] Items;

        public VectorOfMat(params Mat[] values)
        {
            Items = values ?? new Mat[0];
        }

        public void Dispose() { }
    }

    public class VectorOfInt : IInputArray, IDisposable
    {
        internal readonly int[] Items;

        public VectorOfInt(int[] values)
        {
            Items = values ?? new int[0];
        }

        public void Dispose() { }
    }
}

/*
 * Exercises TrainingModel's augmentation on synthetic 100x100, single-channel, 8-bit images filled
 * with one grey level, so every expected pixel value can be stated exactly. Uniform builds such an
 * image, and Pixels reads its bytes back through an Emgu Gray/byte image so the assertions can
 * check each pixel.
 */
using System.Collections.Generic;
using System.Drawing;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using FI_FaceDetectionLib;
using Xunit;

namespace Tests.FIFaceDetectionLib
{
    /// <summary>The augmentation that TrainingModel applies to each captured face before training.</summary>
    public class TrainingModelTests
    {
        private static Mat Uniform(byte value)
        {
            var image = new Mat(new Size(100, 100), DepthType.Cv8U, 1);
            image.SetTo(new MCvScalar(value));
            return image;
        }

        private static byte[] Pixels(Mat image) => image.ToImage<Gray, byte>().Bytes;

        [Fact]
        public void AugmentImage_GivesFiveSameSizeVariantsInOrder_EndingWithAnUntouchedCopy()
        {
            Mat face = Uniform(100);

            List<Mat> images = new TrainingModel().AugmentImage(face);

            Assert.Equal(5, images.Count);
            Assert.All(images, image =>
            {
                Assert.Equal(face.Size, image.Size);
                Assert.Equal(DepthType.Cv8U, image.Depth);
                Assert.Equal(1, image.NumberOfChannels);
            });
            // Variant 1 turns every pixel from 100 into 150.
            Assert.All(Pixels(images[1]), p => Assert.Equal(150, p));
            // Variant 2 is checked only at its centre pixel, row 50 and column 50, which is index
            // 50 * 100 + 50 = 5050; pixels near the borders are not checked.
            Assert.Equal(100, Pixels(images[2])[50 * 100 + 50]);
            byte shifted = Pixels(images[3])[0];
            // The level of variant 3 is not fixed: any value from 70 to 130 is accepted, but every
            // pixel must have that same value, so the change is a uniform shift.
            Assert.InRange(shifted, (byte)70, (byte)130);
            Assert.All(Pixels(images[3]), p => Assert.Equal(shifted, p));
            // Variant 4 has to be a separate Mat holding the original values, and the input face
            // itself has to come through unchanged, so no variant may write into it.
            Assert.NotSame(face, images[4]);
            Assert.All(Pixels(images[4]), p => Assert.Equal(100, p));
            Assert.All(Pixels(face), p => Assert.Equal(100, p));
        }

        /// <summary>
        /// Both signs of delta are covered: 100 - 30 = 70 and 100 + 30 = 130. The check on the
        /// input afterwards requires that AdjustBrightness leaves its argument unmodified.
        /// </summary>
        [Theory]
        [InlineData(100, -30, 70)]
        [InlineData(100, 30, 130)]
        public void AdjustBrightness_ShiftsEveryPixelByDeltaEitherWay_AndLeavesTheInput(byte input, int delta, byte expected)
        {
            Mat image = Uniform(input);

            Mat result = new TrainingModel().AdjustBrightness(image, delta);

            Assert.All(Pixels(result), p => Assert.Equal(expected, p));
            Assert.All(Pixels(image), p => Assert.Equal(input, p));
        }
    }
}

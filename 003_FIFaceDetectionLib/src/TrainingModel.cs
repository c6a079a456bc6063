/*
 * Builds training data from stored user face images, expands each image into five variants, trains
 * an Eigenfaces recognizer and hands the serialized model to the database helper. facesData
 * decodes each stored image to grayscale and labels it by user name, in order of first appearance.
 * modelTraining writes the trained model to a temporary XML file and passes the file's bytes, with
 * the current count of stored models, to ExecuteUserImagesModelsQuery. The augmentation helpers
 * return new Mats and leave their input unchanged.
 */
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Face;
using Emgu.CV.Structure;
using Emgu.CV.Util;
using BelveLin.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;

namespace FI_FaceDetectionLib
{
    public class TrainingModel
    {
        /// <summary>
        /// faceLabels[i] is the label of faceImages[i]; a shorter label list throws
        /// ArgumentOutOfRangeException, which is rethrown.
        /// </summary>
        public void modelTraining(List<Image<Gray, byte>> faceImages, List<int> faceLabels)
        {
            try
            {
                int labelIndex = 0;
                // Augment and train
                List<Mat> augmentedImages = new();
                List<int> augmentedLabels = new();

                foreach (var faceImage in faceImages)
                {
                    augmentedImages.AddRange(AugmentImage(faceImage.Mat));
                    // Five matches the five Mats that AugmentImage returns, keeping images and
                    // labels aligned; for example, 3 faces give 15 of each.
                    for (int j = 0; j < 5; j++)
                    {
                        augmentedLabels.Add(faceLabels[labelIndex]);
                    }
                    labelIndex++;
                }

                // Eigenfaces training needs all images to be the same size.
                EigenFaceRecognizer recognizer = new(80, double.PositiveInfinity); // accuracy can be increased or decresed according to no of components
                recognizer.Train(new VectorOfMat(augmentedImages.ToArray()), new VectorOfInt(augmentedLabels.ToArray()));

                //for saving the model

                var savedModel = AppDomain.CurrentDomain.BaseDirectory + "models/savedModel.xml";

                // The folder must exist before Write; readModel later uses the same folder for its
                // temporary file.
                if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "models"))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "models");
                }

                recognizer.Write(savedModel);

                // The file is only a carrier: its bytes are kept and the file is removed.
                byte[] trainingModelBytes = File.ReadAllBytes(savedModel);
                File.Delete(savedModel);

                //inserting into the database.
                int oldCount = 0;
                string selectQuery = "SELECT COUNT(ImagesModel) FROM MstAllUserImageModels";
                string checkForAlreadyExitsResult = new GetDataBaseResultHelper().GetResultFromDB(selectQuery);
                if (!string.IsNullOrEmpty(checkForAlreadyExitsResult))
                {
                    // oldCount stays 0 when the result is empty or not a number.
                    int.TryParse(checkForAlreadyExitsResult, out oldCount);
                }
                new GetDataBaseResultHelper().ExecuteUserImagesModelsQuery(trainingModelBytes, oldCount);

            }
            catch (Exception)
            {
                // Rethrowing keeps the original stack trace, so callers see training and database
                // failures.
                throw;
            }
        }

        /// <summary>
        /// OnLoad makes the bitmap read the whole stream during EndInit, before the using block
        /// disposes it. Returns null for empty or undecodable input.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage? ByteArrayToBitmapImage(byte[] byteArray)
        {
            if (byteArray == null || byteArray.Length == 0) return null;

            try
            {
                System.Windows.Media.Imaging.BitmapImage bitmapImage = new();
                using (var ms = new MemoryStream(byteArray))
                {
                    bitmapImage.BeginInit();
                    bitmapImage.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                    bitmapImage.StreamSource = ms;
                    bitmapImage.EndInit();
                }

                return bitmapImage;
            }
            catch (Exception)
            {
                return null;
            }

        }
        /// <summary>
        /// Returns empty lists and an empty map when no rows come back or an exception occurs
        /// before the first row.
        /// </summary>
        public Tuple<List<Image<Gray, byte>>, List<int>, Dictionary<int, string>> facesData()
        {
            var nameToIdMap = new Dictionary<int, string>();
            var faceImages = new List<Image<Gray, byte>>(); // images of faces from db ..
            var faceLabels = new List<int>();
            try
            {
                string selectQuery = "SELECT dbo.MstName(UserId) as USERNAME, ImageData as IMAGE from MstUserImages";
                DataTable ImagesModelResult = new GetDataBaseResultHelper().GetDataTableByQuery(selectQuery);
                if (ImagesModelResult != null && ImagesModelResult.Rows.Count > 0)
                {

                    for (int i = 0; i < ImagesModelResult.Rows.Count; i++)
                    {

                        // A DBNull name becomes an empty string and gets a label of its own.
                        string? username = ImagesModelResult.Rows[i]["USERNAME"].ToString();
                        byte[]? imgDatabaseBytes = ImagesModelResult.Rows[i]["IMAGE"] as byte[];
                        if (imgDatabaseBytes == null) continue;
                        var imgDatabase = ByteArrayToBitmapImage(imgDatabaseBytes);
                        var mat = new Mat();
                        // Decodes to grayscale whatever the stored format, so color JPEG samples
                        // become single-channel.
                        CvInvoke.Imdecode(imgDatabaseBytes, ImreadModes.Grayscale, mat);

                        Image<Gray, byte> img = mat.ToImage<Gray, byte>();

                        faceImages.Add(img);

                        int label;
                        // Example: rows for A, B, A get labels 0, 1, 0, with the map {0: A, 1: B}.
                        if (!nameToIdMap.ContainsValue(username))
                        {
                            label = nameToIdMap.Count; // Assign a new label
                            nameToIdMap.Add(label, username);
                        }
                        else
                        {
                            label = nameToIdMap.First(x => x.Value == username).Key;
                        }
                        faceLabels.Add(label);

                    }
                }

            }
            catch (Exception)
            {
                //why: to make sure to prevent from breaking....
            }
            return Tuple.Create(faceImages, faceLabels, nameToIdMap);
        }
        /// <summary>
        /// Always returns five Mats in fixed order: noisy, contrast-stretched, rotated,
        /// brightness-shifted, and an unmodified clone.
        /// </summary>
        public List<Mat> AugmentImage(Mat image)
        {
            List<Mat> augmentedImages = new();
            Random random = new();

            // Add Gaussian Noise
            augmentedImages.Add(AddGaussianNoise(image));

            // Adjust Contrast(for Night vavistion)
            augmentedImages.Add(AdjustContrast(image));

            // The upper bound of Random.Next is exclusive, so angle is a whole number from -45 to
            // 45 and delta from -30 to 30.
            double angle = random.Next(-45, 46);
            int delta = random.Next(-30, 31);
            augmentedImages.Add(RotateImage(image, angle));

            // Lightening/darkening
            augmentedImages.Add(AdjustBrightness(image, delta));


            // to add original image.
            augmentedImages.Add(image.Clone());

            return augmentedImages;
        }
        public Mat AddGaussianNoise(Mat image)
        {
            Mat noise = new(image.Size, image.Depth, image.NumberOfChannels);
            CvInvoke.Randn(noise, new MCvScalar(0), new MCvScalar(25)); // Add Gaussian noise

            // Adding in 32-bit float avoids wraparound; converting back to the image depth
            // saturates, so 240 plus 30 becomes 255 for 8-bit images.
            Mat imageFloat = new();
            Mat noiseFloat = new();
            image.ConvertTo(imageFloat, DepthType.Cv32F);
            noise.ConvertTo(noiseFloat, DepthType.Cv32F);

            Mat noisyImageFloat = new();
            CvInvoke.Add(imageFloat, noiseFloat, noisyImageFloat);

            Mat noisyImage = new();
            noisyImageFloat.ConvertTo(noisyImage, image.Depth);
            return noisyImage;
        }
        public Mat AdjustContrast(Mat image)
        {
            Mat contrastEnhancedImage = new();
            // Multiplies each pixel by 1.5 and saturates, so 100 becomes 150 and 200 becomes 255.
            image.ConvertTo(contrastEnhancedImage, DepthType.Cv8U, alpha: 1.5, beta: 0);
            return contrastEnhancedImage;
        }
        public Mat RotateImage(Mat image, double angle)
        {
            Mat rotatedImage = new();
            // Rotates about the center at scale 1 and keeps the original size; uncovered corners
            // are filled with black.
            PointF center = new PointF(image.Width / 2f, image.Height / 2f);
            Mat rotationMatrix = new();
            CvInvoke.GetRotationMatrix2D(center, angle, 1.0, rotationMatrix);
            CvInvoke.WarpAffine(image, rotatedImage, rotationMatrix, image.Size, Inter.Linear, Warp.Default, Emgu.CV.CvEnum.BorderType.Constant, new MCvScalar());
            return rotatedImage;
        }
        public Mat AdjustBrightness(Mat image, int delta)
        {
            // The clone is used only as a same-size image filled with |delta|; for delta -20,
            // pixel 100 becomes 80 and pixel 10 saturates to 0.
            Mat brightnessAdjustedImage = image.Clone();
            brightnessAdjustedImage.SetTo(new MCvScalar(Math.Abs(delta)), null);
            if (delta < 0)
                CvInvoke.Subtract(image, brightnessAdjustedImage, brightnessAdjustedImage);
            else
                CvInvoke.Add(image, brightnessAdjustedImage, brightnessAdjustedImage);
            return brightnessAdjustedImage;
        }


    }
}

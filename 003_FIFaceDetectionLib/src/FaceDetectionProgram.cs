/*
 * Runs webcam face recognition against an Eigenfaces model stored as bytes in the
 * MstAllUserImageModels table, and collects face samples for registration. DetectFaces and
 * RegisterFaces each open the default camera and load the model through readModel. They then loop
 * over frames, find faces with a Haar cascade and compare 100x100 grayscale crops with the model.
 * The fields name and multipleFaceTimer are shared by both loops and are not reset when a call
 * starts. labelToNameMap is built once per instance from TrainingModel.facesData and turns a
 * predicted label into a user name.
 */
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Face;
using Emgu.CV.Structure;
using BelveLin.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace FI_FaceDetectionLib
{
    public class FaceDetectionProgram
    {
        /// <summary>
        /// Grows while frames show several faces; once it passes 7 a warning is drawn, and any
        /// single-face frame sets it back to 0.
        /// </summary>
        private int multipleFaceTimer = 0;
        /// <summary>
        /// Counts consecutive accepted predictions in DetectFaces; reset to 0 at the start of each
        /// call and on every unknown face.
        /// </summary>
        private int nameCount = 0;
        /// <summary>
        /// Last recognized label, drawn over every face box; kept between frames and calls.
        /// </summary>
        private string name = "UnKnown";
        /// <summary>
        /// Largest accepted Eigenfaces distance: DetectFaces treats a distance above it as unknown,
        /// while RegisterFaces needs a distance strictly below it, so exactly 2000 matches in one
        /// and not the other.
        /// </summary>
        private readonly double threshold = 2000;
        /// <summary>
        /// Labels are numbered 0, 1, 2… in the order names first appear in the image rows, and they
        /// must agree with the stored model's labels; a predicted label missing here throws
        /// KeyNotFoundException, which the catch turns into a null result.
        /// </summary>
        private readonly Dictionary<int, string> labelToNameMap = new TrainingModel().facesData().Item3;


        //For Detecting Face
        public string? DetectFaces()
        {
            // Returns a user name after 12 consecutive accepted predictions of a lone face. It
            // returns null when the camera or model fails to load, after 50 consecutive unknown
            // predictions, on Esc, on an empty frame, or on any exception.
            try
            {
                using EigenFaceRecognizer recognizer = new(80, double.PositiveInfinity);
                int unkownCnt = 0;
                nameCount = 0;
                using (VideoCapture capture = new())
                {
                    if (!capture.IsOpened)
                    {
                        Console.WriteLine("Capture not opened or model not loaded.");
                        return null;
                    }
                    // The model is loaded only after the camera opens, and it is loaded fresh on
                    // every call.
                    bool IsModel = readModel(recognizer);
                    if (!IsModel)
                    {
                        Console.WriteLine("Capture not opened or model not loaded.");
                        return null;
                    }

                    CvInvoke.NamedWindow("FACE DETECTION", Emgu.CV.CvEnum.WindowFlags.AutoSize);
                    do
                    {

                        Mat frame = new();
                        // An empty frame, from a failed read or the end of the stream, ends the
                        // loop and the method returns null.
                        capture.Read(frame);

                        if (frame.IsEmpty)
                            break;

                        Mat grayFrame = new();
                        CvInvoke.CvtColor(frame, grayFrame, Emgu.CV.CvEnum.ColorConversion.Bgr2Gray);

                        // The cascade file is expected beside the executable and is loaded again
                        // for every frame.
                        var cascadeClassifier = new CascadeClassifier(AppDomain.CurrentDomain.BaseDirectory + "haarcascade_frontalface_default.xml");
                        System.Drawing.Rectangle[] detectedFaces = cascadeClassifier.DetectMultiScale(grayFrame, 1.1, 5);
                        foreach (var face in detectedFaces)
                        {

                            // Crops from the color frame and then grays and resizes it, matching
                            // the 100x100 size that Eigenfaces needs to compare with its training
                            // images.
                            Image<Gray, byte> faceImage = frame.ToImage<Bgr, byte>().Copy(face).Convert<Gray, byte>().Resize(100, 100, Inter.Linear);

                            // Prediction runs only when exactly one face is visible; with several
                            // faces the boxes are drawn but nothing is recognized.
                            if (detectedFaces.Length == 1)
                            {

                                FaceRecognizer.PredictionResult result = recognizer.Predict(faceImage);
                                int label = result.Label;
                                if (result.Distance > threshold) //The larger the distance, the less similar the faces
                                {
                                    // Example: a distance of 2500 counts here as unknown, while
                                    // 1500 takes the else branch.
                                    unkownCnt++;
                                    // A single accepted prediction resets this count, so only 50
                                    // unknowns in a row end the call.
                                    if (unkownCnt == 50) //To check more time if face is 100% not recognized 
                                    {
                                        CvInvoke.DestroyAllWindows();
                                        return null;
                                    }

                                    name = "UnKnown";
                                    nameCount = 0;
                                }
                                else
                                {
                                    unkownCnt = 0;
                                    name = labelToNameMap[label];
                                    // The check comes before the increment, so matches 1 to 11
                                    // raise nameCount from 0 to 11 and the 12th consecutive match
                                    // returns.
                                    if (nameCount > 10)
                                    {
                                        CvInvoke.DestroyAllWindows();
                                        return name;
                                    }

                                    nameCount++;

                                }

                                multipleFaceTimer = 0;
                            }
                            else if (detectedFaces.Length > 1)
                            {
                                // Incremented once per face, so with two faces in every frame it
                                // reaches 8 on the fourth frame and the warning first appears
                                // then.
                                multipleFaceTimer++;
                                if (multipleFaceTimer > 7)
                                {
                                    CvInvoke.PutText(frame, "More than one face detected!", new System.Drawing.Point(10, 30), Emgu.CV.CvEnum.FontFace.HersheySimplex, 1.0, new MCvScalar(0, 0, 255), 2);
                                }
                            }

                            CvInvoke.Rectangle(frame, face, new MCvScalar(255, 0, 0), 4);
                            // Because name is a field, every box shows the result of the last
                            // single-face prediction, even in frames with several faces.
                            string displayName = name ?? "";
                            CvInvoke.PutText(frame, displayName, new System.Drawing.Point(face.X, face.Y - 10), Emgu.CV.CvEnum.FontFace.HersheyPlain, 1, new MCvScalar(255, 0, 0), 2);
                        }

                        CvInvoke.Imshow("FACE DETECTION", frame);


                    } while (CvInvoke.WaitKey(1) != 27);

                    CvInvoke.DestroyAllWindows();
                }

            }
            catch (Exception)
            {
                //why: To prevent crashign of application when exception is thrown.
            }
            // Reached after Esc (key 27), an empty frame, or a swallowed exception.
            return null;

        }
        /// <summary>
        /// Encodes a BGR Mat as JPEG bytes. The buffer of the locked 24-bit bitmap is first copied
        /// out, then its start is overwritten with the image bytes and copied back. Format24bppRgb
        /// stores pixels as B, G, R, the same order as the Bgr image. The single block copy relies
        /// on matching row strides; a 100x100 crop gives 300-byte rows in both. Returns null if any
        /// step throws.
        /// </summary>
        private static byte[] ConvertMatToByteArray(Mat image)
        {
            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (var img = image.ToImage<Bgr, byte>())
                    {
                        using (var convertedBitmap = new System.Drawing.Bitmap(img.Width, img.Height, PixelFormat.Format24bppRgb))
                        {
                            var bitmapData = convertedBitmap.LockBits(new System.Drawing.Rectangle(0, 0, img.Width, img.Height), ImageLockMode.WriteOnly, convertedBitmap.PixelFormat);
                            nint pointer = bitmapData.Scan0;
                            int bytes = Math.Abs(bitmapData.Stride) * convertedBitmap.Height;
                            byte[] rgbValues = new byte[bytes];
                            System.Runtime.InteropServices.Marshal.Copy(pointer, rgbValues, 0, bytes);
                            img.Bytes.CopyTo(rgbValues, 0);
                            System.Runtime.InteropServices.Marshal.Copy(rgbValues, 0, pointer, bytes);
                            convertedBitmap.UnlockBits(bitmapData);
                            convertedBitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Jpeg);
                            return memoryStream.ToArray();
                        }
                    }

                }
            }
            catch (Exception)
            {
            }
            return null;
        }
        /// <summary>
        /// Loads the first stored model row into recognizer by writing its bytes to
        /// models/tempModel.xml under the base directory, reading that file, then deleting it.
        /// Returns false on any exception, for example when the models folder does not exist.
        /// </summary>
        public bool readModel(EigenFaceRecognizer recognizer)
        {
            try
            {
                string selectQuery = "SELECT ImagesModel FROM MstAllUserImageModels";
                DataTable ImagesModelResult = new GetDataBaseResultHelper().GetDataTableByQuery(selectQuery);
                byte[] imagesModel;
                if (ImagesModelResult != null && ImagesModelResult.Rows.Count > 0)
                {

                    // Only the first row is used; a DBNull value fails the cast and gives false.
                    imagesModel = (byte[])ImagesModelResult.Rows[0]["ImagesModel"];
                }
                else
                {
                    // Returns false when no model row exists; an error during file writing or
                    // Read also returns false.
                    return false;
                }

                string? folderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "models", "tempModel.xml");

                File.WriteAllBytes(folderPath, imagesModel);

                recognizer.Read(folderPath);
                File.Delete(folderPath);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        //For Registration purpose
        public Tuple<List<byte[]>, int> RegisterFaces()
        {
            // Return code 0 means the camera did not open and 1 means the face already matches a
            // registered user. Code 2 comes back after capture finishes, frames stop, or an
            // exception occurs, along with the JPEG samples gathered so far.
            var convertedMatrixIntoByteArray = new List<byte[]>();
            try
            {
                // totalCount switches from the check phase to capture. totalCountTill100 counts
                // single-face capture frames up to 200. samePersonCount and uniquePersonCount
                // tally matching and non-matching check predictions.
                int samePersonCount = 0, uniquePersonCount = 0, totalCountTill100 = 0, totalCount = 0;

                using (var cascadeClassifier = new CascadeClassifier(AppDomain.CurrentDomain.BaseDirectory + "haarcascade_frontalface_default.xml"))
                {
                    using (EigenFaceRecognizer recognizer = new(80, double.PositiveInfinity))
                    {
                        using (VideoCapture capture = new())
                        {
                            if (!capture.IsOpened)
                            {
                                return Tuple.Create(convertedMatrixIntoByteArray, 0);

                            }
                            // Without a stored model IsModel is false, the check phase is skipped
                            // and capture starts with the first single-face frame.
                            bool IsModel = readModel(recognizer);



                            // Only frames with exactly one face advance the count, and every 4th
                            // is kept: frames 0, 4, … 196 give 50 samples.
                            while (totalCountTill100 < 200)
                            {
                                using (Mat frame = capture.QueryFrame())
                                {

                                    if (frame == null)
                                        break;

                                    Mat grayFrame = new();
                                    CvInvoke.CvtColor(frame, grayFrame, ColorConversion.Bgr2Gray);
                                    // Scale factor 1.3 here, against 1.1 in DetectFaces.
                                    var faces = cascadeClassifier.DetectMultiScale(grayFrame, imageScaleFactor: 1.3, minNeighbors: 5);

                                    if (faces.Length == 1)
                                    {
                                        if (totalCount == 0 && IsModel)
                                        {
                                            foreach (var face in faces)
                                            {
                                                CvInvoke.Rectangle(frame, face, new MCvScalar(0, 0, 255), 2);

                                                Mat croppedFace = frame.ToImage<Bgr, byte>().Copy(face).Convert<Gray, byte>().Resize(100, 100, Inter.Linear).Mat;

                                                FaceRecognizer.PredictionResult result = recognizer.Predict(croppedFace);

                                                int label = result.Label;

                                                if (result.Distance < threshold)
                                                {
                                                    name = labelToNameMap[label];


                                                    CvInvoke.PutText(frame, "User: " + name + " already registered", new System.Drawing.Point(10, 30), FontFace.HersheySimplex, 1.0, new MCvScalar(0, 255, 0), 2);
                                                    // Post-increment compares the old value, so the 11th
                                                    // matching frame returns 1; the two counters never
                                                    // reset, so whichever reaches its limit first
                                                    // decides.
                                                    if (samePersonCount++ == 10)
                                                    {
                                                        CvInvoke.DestroyAllWindows();
                                                        return Tuple.Create(convertedMatrixIntoByteArray, 1);
                                                    }
                                                }
                                                else
                                                {
                                                    // The 51st non-matching prediction sets totalCount,
                                                    // and later single-face frames go to capture.
                                                    if (uniquePersonCount++ == 50)
                                                    {
                                                        totalCount = 1;

                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            foreach (var face in faces)
                                            {

                                                CvInvoke.Rectangle(frame, face, new MCvScalar(0, 0, 255), 2);
                                                CvInvoke.PutText(frame, string.Format("Count: {0}", totalCountTill100), new System.Drawing.Point(10, 30), FontFace.HersheySimplex, 1.0, new MCvScalar(0, 255, 0), 2);

                                                if (totalCountTill100 % 4 == 0)// for each 4 frame, detect only one time
                                                {
                                                    // The sample is taken from the color frame, not a
                                                    // grayscale one, then resized to 100x100 and
                                                    // JPEG-encoded.
                                                    Mat croppedFace = new Mat(frame, face);
                                                    Mat resizedCroppedFace = new();
                                                    CvInvoke.Resize(croppedFace, resizedCroppedFace, new System.Drawing.Size(100, 100), 0, 0, Inter.Linear);

                                                    // A null result means encoding threw, and that
                                                    // sample is skipped.
                                                    var bytesValue = ConvertMatToByteArray(resizedCroppedFace);
                                                    if (bytesValue != null)
                                                        convertedMatrixIntoByteArray.Add(bytesValue);

                                                }
                                                totalCountTill100++;

                                            }

                                        }
                                        multipleFaceTimer = 0;
                                    }
                                    else if (faces.Length > 1)
                                    {
                                        multipleFaceTimer++;
                                        if (multipleFaceTimer > 7)
                                        {
                                            CvInvoke.PutText(frame, "More than one face detected!", new System.Drawing.Point(10, 30), Emgu.CV.CvEnum.FontFace.HersheySimplex, 1.0, new MCvScalar(0, 0, 255), 2);
                                        }
                                    }


                                    CvInvoke.Imshow("FACE RECOGNITION", frame);
                                    // Lets the window repaint; the key pressed is ignored, so no
                                    // key ends registration.
                                    CvInvoke.WaitKey(1);

                                }
                            }
                        }
                        CvInvoke.DestroyAllWindows();
                    }
                }

            }
            catch (Exception)
            {
            }
            return Tuple.Create(convertedMatrixIntoByteArray, 2);
        }

    }
}

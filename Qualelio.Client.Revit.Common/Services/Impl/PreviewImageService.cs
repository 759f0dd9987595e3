/*
 * Extracts the preview thumbnail stored in a structured storage file and writes it as a PNG file.
 * CreatePreviewBitmap opens the storage through reflection on StorageRoot, reads the first stream
 * named RevitPreview4.0 ignoring case, and closes the storage. It then finds the PNG signature in
 * those bytes, decodes the image starting there, re-encodes its first frame as JPEG in memory and
 * saves that through System.Drawing as PNG. It returns true only after the save; no stream, no
 * signature or an exception while decoding or saving gives false.
 */
using System.IO;
using System.IO.Packaging;
using System.Reflection;
using System.Windows.Media.Imaging;
using System.Drawing.Imaging;

namespace Qualelio.Client.Revit.Common.Services.Impl
{
    internal class PreviewImageService : IPreviewImageService
    {
        public bool CreatePreviewBitmap(string srcFilePath, string imageFilePath)
        {
            // Opening and reading the storage happen outside the try block, so errors there
            // propagate instead of returning false. The storage is closed once read, which
            // releases the source file.
            var storage = OpenStructuredStorageFile(srcFilePath);
            byte[] previewData;
            try
            {
                previewData = ReadStructuredStorageFile(storage);
            }
            finally
            {
                InvokeStorageRootMethod(storage, "Close");
            }
            if (previewData == null || previewData.Length == 0) return false;

            var startingPos = GetPngStartingOffset(previewData);
            // Zero is the not-found result of GetPngStartingOffset.
            if (startingPos == 0) return false;

            try
            {
                // Length from the signature to the buffer's end: for a 1000-byte preview with the
                // signature at 300, 999 - 300 + 1 = 700 bytes.
                var pngOnly = new byte[previewData.GetUpperBound(0) - startingPos + 1];
                using (var ms = new MemoryStream(previewData))
                {
                    ms.Position = startingPos;
                    ms.Read(pngOnly, 0, pngOnly.Length);
                }

                byte[] imageContent = null;
                using (var ms = new MemoryStream(pngOnly))
                {
                    PngBitmapDecoder decoder = new PngBitmapDecoder(ms, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);

                    imageContent = BitSourceToArray(decoder.Frames[0]);
                }

                // These bytes are JPEG, so the saved PNG is made from a JPEG-encoded copy of the
                // preview.
                if (imageContent != null && imageContent.Length != 0)
                {
                    using (var ms = new MemoryStream(imageContent))
                    {
                        using (var image = new System.Drawing.Bitmap(ms))
                        {
                            image.Save(imageFilePath, ImageFormat.Png);
                            return true;
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Encodes one frame as JPEG and returns the encoded bytes.
        /// </summary>
        private byte[] BitSourceToArray(BitmapSource bitmapSource)
        {
            BitmapEncoder encoder = new JpegBitmapEncoder();
            using (MemoryStream memoryStream = new MemoryStream())
            {
                encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
                encoder.Save(memoryStream);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// The static Open is called with a null target, read-only and letting others read the file
        /// meanwhile.
        /// </summary>
        private StorageInfo OpenStructuredStorageFile(string filePath)
        {
            return (StorageInfo)InvokeStorageRootMethod(null, "Open", new object[] { filePath, FileMode.Open, FileAccess.Read, FileShare.Read });
        }

        /// <summary>
        /// StorageRoot is looked up by name in the assembly defining StorageInfo, non-public
        /// members included; GetType throws if it is absent. A null target invokes a static member
        /// such as Open, a storage instance an instance member such as Close.
        /// </summary>
        private object InvokeStorageRootMethod(StorageInfo storageRoot, string methodName, params object[] methodArgs)
        {
            BindingFlags flags = BindingFlags.Instance |
                               BindingFlags.Static |
                               BindingFlags.Public |
                               BindingFlags.NonPublic |
                               BindingFlags.InvokeMethod;

            return typeof(StorageInfo).Assembly.
              GetType("System.IO.Packaging.StorageRoot", true, false).
              InvokeMember(methodName, flags,
                null, storageRoot, methodArgs);
        }

        /// <summary>
        /// Returns the bytes of the first stream whose upper-cased name is REVITPREVIEW4.0, or null
        /// when none matches.
        /// </summary>
        private byte[] ReadStructuredStorageFile(StorageInfo storage)
        {
            var strInfos = storage.GetStreams();
            foreach (var item in strInfos)
            {
                if (item.Name.ToUpperInvariant().Equals("REVITPREVIEW4.0"))
                {
                    return ParsePreviewInfo(item);
                }
            }

            return null;
        }

        private byte[] ParsePreviewInfo(StreamInfo streamInfo)
        {
            using (var reader = streamInfo.GetStream(FileMode.Open, FileAccess.Read))
            {
                var bytes = new byte[reader.Length];
                // A read may return fewer bytes than asked, so it is repeated until the buffer is
                // full or the stream ends.
                var offset = 0;
                int count;
                while (offset < bytes.Length && (count = reader.Read(bytes, offset, bytes.Length - offset)) > 0)
                {
                    offset += count;
                }
                // If the stream ends early, the remaining bytes stay zero.
                return bytes;
            }
        }

        /// <summary>
        /// Scans for the PNG signature 137 80 78 71 13 10 26 10 and returns the index of its first
        /// byte, or 0 when none is found. Each 137 starts a new candidate at its index; each later
        /// signature byte advances the match only when it follows the expected previous byte, and
        /// resets it otherwise.
        /// </summary>
        private int GetPngStartingOffset(byte[] previewData)
        {
            var isStartingByte = false;
            var prevPos = 0;
            var prevValue = 0;
            using (var memStream = new MemoryStream(previewData))
            {
                for (var i = 0; i < previewData.Length; ++i)
                {
                    var val = memStream.ReadByte();
                    if (val == 137)
                    {
                        isStartingByte = true;
                        prevPos = i;
                        prevValue = val;
                    }
                    else
                    {
                        switch (val)
                        {
                            case 80:
                                if (isStartingByte && prevValue == 137)
                                {
                                    prevValue = val;
                                }
                                else
                                {
                                    isStartingByte = false;
                                }
                                break;
                            case 78:
                                if (isStartingByte && prevValue == 80)
                                {
                                    prevValue = val;
                                }
                                else
                                {
                                    isStartingByte = false;
                                }
                                break;
                            case 71:
                                if (isStartingByte && prevValue == 78)
                                {
                                    prevValue = val;
                                }
                                else
                                {
                                    isStartingByte = false;
                                }
                                break;
                            case 13:
                                if (isStartingByte && prevValue == 71)
                                {
                                    prevValue = val;
                                }
                                else
                                {
                                    isStartingByte = false;
                                }
                                break;
                            // 10 occurs twice: after 26 it is the final byte and the candidate's
                            // start is returned; after 13 it is the sixth byte.
                            case 10:
                                if (isStartingByte && prevValue == 26)
                                {
                                    return prevPos;
                                }
                                else if (isStartingByte && prevValue == 13)
                                {
                                    prevValue = val;
                                }
                                else
                                {
                                    isStartingByte = false;
                                }
                                break;
                            case 26:
                                if (isStartingByte && prevValue == 10)
                                {
                                    prevValue = val;
                                }
                                else
                                {
                                    isStartingByte = false;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            return 0;
        }
    }
}

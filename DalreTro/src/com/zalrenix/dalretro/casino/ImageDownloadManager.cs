/*
 * Downloads every image listed in SnGData.downloadImagesSets that has no file yet under
 * SnGData.filePath and saves each as a PNG named after its imageName. The number of missing images
 * is counted before any download starts. Each download callback lowers that shared count through
 * the closure, and onCompleted fires when it reaches zero.
 */
using System.IO;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.util;
using UnityEngine;
using UnityEngine.Events;


using DalreTro;
using DalreTro.UI;
namespace com.zalrenix.dalretro.casino
{
    public class ImageDownloadManager : MonoBehaviour
    {
        public void DownloadImages(UnityAction onCompleted)
        {
            SnGData.DownloadImagesSet[] downloadImagesSets = SnGData.Instance.downloadImagesSets;
            // For example, with 5 images listed and 3 already on disk, the count is 2; the second
            // finished download brings it to 0 and calls onCompleted.
            int totalImagesToDownload = GetTotalImagesToDownload(downloadImagesSets);
            int downloadImagesSetsLength = downloadImagesSets.Length;
            // Counting before this point still works: File.Exists gives false when the folder is
            // missing, so every image is counted as missing.
            if (!Directory.Exists(SnGData.filePath))
            {
                Directory.CreateDirectory(SnGData.filePath);
            }
            for (int i = 0; i < downloadImagesSetsLength; i++)
            {
                SnGData.DownloadImagesSet downloadImagesSet = downloadImagesSets[i]; ;
                for (int j = 0, downloadableImagesInfoLength = downloadImagesSet.downloadableImagesInfo.Length; j < downloadableImagesInfoLength; j++)
                {
                    SnGData.DownloadableImageInfo imageInfo = downloadImagesSet.downloadableImagesInfo[j];
                    if (!IsImageDownloaded(imageInfo.imageName))
                    {
                        StartCoroutine(C.DownloadPictureFromURL(imageInfo.completeURL, delegate (Texture2D texture)
                        {

                            SaveTexture(texture, imageInfo);
                            totalImagesToDownload--;
                            if (totalImagesToDownload == 0)
                            {
                                onCompleted();
                            }
                        }));
                    }
                }
            }

            // Covers the case where nothing was missing; the count starts at 0, no callback would
            // ever fire, so onCompleted runs here instead.
            if (totalImagesToDownload == 0)
            {
                onCompleted();
            }
        }

        void SaveTexture(Texture2D texture, SnGData.DownloadableImageInfo imageInfo)
        {
            // Always writes PNG bytes to the plain imageName path, replacing any file there, so
            // IsImageDownloaded finds the file on the next run.
            File.WriteAllBytes(GetDownloadedImagePath(imageInfo.imageName), texture.EncodeToPNG());
            CDebug.Sysouts.Log("After Save : " + IsImageDownloaded(imageInfo.imageName));
            CDebug.Sysouts.Log("After Save again : " + File.Exists(Path.Combine(SnGData.filePath, imageInfo.imageName)));
        }

        bool IsImageDownloaded(string name)
        {
            CDebug.Sysouts.Log("Path :  " + GetDownloadedImagePath(name));
            // The test is only that a file with this name exists; its contents are not checked.
            return File.Exists(GetDownloadedImagePath(name));
        }

        string GetDownloadedImagePath(string name)
        {
            return Path.Combine(SnGData.filePath, name);
        }

        /// <summary>
        /// An imageName listed in two sets is counted twice, but it is also downloaded twice, so
        /// the count still reaches zero.
        /// </summary>
        int GetTotalImagesToDownload(SnGData.DownloadImagesSet[] downloadImagesSets)
        {
            int totalImagesLength = 0;
            for (int i = 0; i < downloadImagesSets.Length; i++)
            {
                SnGData.DownloadableImageInfo[] imagesInfo = downloadImagesSets[i].downloadableImagesInfo;
                for (int j = 0; j < imagesInfo.Length; j++)
                {
                    if (!IsImageDownloaded(imagesInfo[j].imageName))
                    {
                        totalImagesLength++;
                    }
                }
            }

            return totalImagesLength;
        }
    }
}

// Stand-in for the ScreenshotManager plug-in, the phone's screen capture and photo gallery. There
// is no renderer here, so a capture is a blank image of the screen's size, really encoded and
// written as a new file in the album's folder.
using System;
using System.IO;
using StbImageWriteSharp;
using UnityEngine;

public static class ScreenshotManager
{
    static int captures;

    public static event Action ScreenshotFinishedSaving;

    /// <summary>
    /// Saves screenArea (a zero Rect is the whole screen) as fileType ("png", else JPEG) under
    /// persistentDataPath/albumName, stores the file's path as "SharePath" and raises
    /// ScreenshotFinishedSaving.
    /// </summary>
    public static void SaveScreenshot(string fileName, string albumName, string fileType, Rect screenArea)
    {
        int width = screenArea.width > 0 ? (int)screenArea.width : Screen.width;
        int height = screenArea.height > 0 ? (int)screenArea.height : Screen.height;
        string folder = Path.Combine(Application.persistentDataPath, albumName);
        Directory.CreateDirectory(folder);
        string path;
        do path = Path.Combine(folder, $"{fileName}_{DateTime.Now:yyyyMMdd_HHmmss}_{++captures}.{fileType}");
        while (File.Exists(path));
        byte[] pixels = new byte[width * height * 3];
        using (FileStream stream = File.Create(path))
        {
            ImageWriter writer = new ImageWriter();
            if (fileType == "png") writer.WritePng(pixels, width, height, ColorComponents.RedGreenBlue, stream);
            else writer.WriteJpg(pixels, width, height, ColorComponents.RedGreenBlue, stream, 90);
        }
        PlayerPrefs.SetString("SharePath", path);
        ScreenshotFinishedSaving?.Invoke();
    }
}

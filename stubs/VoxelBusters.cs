// Stand-in for the VoxelBusters native sharing plug-in, the phone's share sheet (a device, not
// rebuilt): ShowView logs the sheet, keeps it, and calls back as if the user closed it.
using System;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
    public enum eShareOptions { }

    public enum eShareResult { CLOSED }

    public class ShareSheet
    {
        public eShareOptions[] ExcludedShareOptions { get; set; }
        public string ImagePath { get; private set; }

        public void AttachImageAtPath(string path) => ImagePath = path;
    }

    public class NativeUI
    {
        /// <summary>Places the popover on a tablet; a phone's sheet has none.</summary>
        public void SetPopoverPointAtLastTouchPosition() { }
    }

    public class NativeSharing
    {
        /// <summary>The sheet shown last, or null.</summary>
        public ShareSheet ShownSheet { get; private set; }

        public void ShowView(ShareSheet sheet, Action<eShareResult> onCompletion)
        {
            Debug.Log("Share sheet opened on " + sheet.ImagePath);
            ShownSheet = sheet;
            onCompletion(eShareResult.CLOSED);
        }
    }

    public static class NPBinding
    {
        public static NativeUI UI { get; } = new NativeUI();
        public static NativeSharing Sharing { get; } = new NativeSharing();
    }
}

namespace VoxelBusters.NativePlugins.UtilityScripts
{
    static class Namespace { }
}

namespace VoxelBusters.AssetStoreProductUtility
{
    static class Namespace { }
}

namespace VoxelBusters.AssetStoreProductUtility.Demo
{
    static class Namespace { }
}

/*
 * Runs the whole photo flow on a SharingScript built by SceneBuilder. A camera tap starts a
 * countdown, the flash fades in, and the capture is written to the path kept under the SharePath
 * preference. Save, Cancel and Share then each act on that file.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using Xunit;

/// <summary>The countdown photo, its preview, and Save, Cancel and Share.</summary>
public class PhotoTests : HostTest
{
    [Fact]
    public void CountdownCapturesAFileThatSaveCancelAndShareHandle()
    {
        SceneManager.LoadScene("3DTruck");
        // The counter is hooked up after the first LoadScene, so it only counts loads caused by
        // the photo buttons; Share must cause exactly one.
        int loads = 0;
        SceneManager.sceneLoaded += (scene, mode) => loads++;
        SharingScript photo = SceneBuilder.Build<SharingScript>();
        photo.sound.AddComponent<AudioSource>();
        Image flash = photo.Flash.AddComponent<Image>();
        photo.IsAlpha = Color.white;
        // The flash starts fully transparent, so a positive alpha after the countdown shows it was
        // raised.
        photo.IsAlpha_ = flash.color = new Color(1, 1, 1, 0);
        photo.GmBtnContainer.SetActive(false);
        photo.txtCount.gameObject.SetActive(false);
        Activate(photo);

        Tap(photo.btnCamera);
        Assert.False(photo.Ui_Panel.activeSelf);
        Assert.Equal("5", photo.txtCount.text);
        // The count drops by one each second: "5" right after the tap, "1" after four more
        // seconds.
        Wait(4);
        Assert.Equal("1", photo.txtCount.text);
        Wait(1.2f);
        Assert.False(photo.txtCount.gameObject.activeSelf);
        Assert.True(flash.color.a > 0);
        Wait(1.5f);
        string first = PlayerPrefs.GetString("SharePath");
        Assert.True(File.Exists(first));
        Assert.Equal(Screen.width, photo.photoimg.sprite.rect.width);
        Assert.Equal(Screen.height, photo.photoimg.sprite.texture.height);
        Assert.True(photo.photoimg.gameObject.activeSelf && photo.GmBtnContainer.activeSelf && photo.Logo.activeSelf);
        Assert.Equal(System.DateTime.Now.ToString("dd/MM/yyyy"), photo.dateText.text);

        Tap(photo.btnSave);
        string second = PlayerPrefs.GetString("SharePath");
        // Save replaces the file: the first path is gone and the preference now names a new file.
        Assert.False(File.Exists(first));
        Assert.True(File.Exists(second));
        Wait(2);
        Assert.True(photo.Ui_Panel.activeSelf);
        Assert.False(photo.GmBtnContainer.activeSelf || photo.photoimg.gameObject.activeSelf);

        Tap(photo.btnCancel);
        Assert.False(File.Exists(second));
        photo.SetImage();
        Assert.False(photo.Logo.activeSelf);

        Tap(photo.btnShare);
        string shared = PlayerPrefs.GetString("SharePath");
        Wait(3);
        Assert.Equal(shared, NPBinding.Sharing.ShownSheet.ImagePath);
        Assert.Equal(1, loads);
        Assert.True(photo.Ui_Panel.activeSelf);
        // The shared capture is deleted here because nothing else removes it.
        File.Delete(shared);
    }
}

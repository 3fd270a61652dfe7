/*
 * Checks the parts the job tests lean on by calling their methods directly and stepping frames or
 * time: the aim's frame-counted fill, the window's fade and texture swap, the camera path chosen
 * by start and end viewpoint, and the skip button's delayed spin. Each test opens a fresh play
 * scene first. The skip test builds its own button object and wires its window by hand.
 */
using UnityEngine;
using Xunit;

// The parts the jobs rest on: the aim's fill, the window's fade, the camera paths and the spin.
public class PartTests : Driver
{
    [Fact]
    public void AimSelectsAfterItsFortyNineFillFramesAndNotBefore()
    {
        Program.Open("play");
        Aim aim = Part<Aim>("Aim");
        aim.onPress();
        // Frames count from onPress: after 48 the aim is not yet selected, and the 49th selects
        // it, leaving the texture named icon48 on the aim.
        for (int frame = 0; frame < 48; frame++)
            World.Frame();
        Assert.False(aim.getSelect());
        World.Frame();
        Assert.True(aim.getSelect());
        Assert.Equal("icon48", Part<Renderer>("Aim").material.GetTexture("_MainTex").name);
    }

    [Fact]
    public void WindowFadesInAboutTwentyFramesOrAtOnceAndSetTexKeepsATextureOnAMissingOne()
    {
        Program.Open("play");
        UI_Window window = Part<UI_Window>("ui_main");
        World.Frame();
        // With a fade, 19 frames are not enough to count as shown, but a further 0.05 seconds is.
        window.onShow(true);
        for (int frame = 0; frame < 19; frame++)
            World.Frame();
        Assert.False(window.getShow());
        Do("wait 0.05");
        Assert.True(window.getShow());

        // onHide(false) takes effect on the next frame with alpha at 0 and no fade.
        window.onHide(false);
        World.Frame();
        Assert.False(window.getShow());
        Assert.Equal(0f, Part<Renderer>("ui_main").material.color.a);

        window.setTex("UI/main_btn_start_nor");
        // A path that loads no texture leaves the texture set before it in place.
        window.setTex("UI/missing");
        Assert.Equal("main_btn_start_nor", Part<Renderer>("ui_main").material.GetTexture("_MainTex").name);
    }

    [Fact]
    public void CameraPathIsChosenByItsStartAndEnd()
    {
        Program.Open("play");
        Do("wait 2.5");
        CameraBez_Manager paths = Part<CameraBez_Manager>("CameraBez_Manager");
        // With the same start and end, nothing moves and no arrow lights.
        paths.playPath(2, 2);
        Assert.False(paths.getIsMoving());
        Assert.DoesNotContain(paths.arrArrow, arrow => arrow.activeSelf);

        paths.playPath(1, 3);
        // Each start and end pair lights its own arrow, 7 here and 23 below. The arrow goes off
        // once the camera arrives, within 2.1 seconds.
        Assert.True(paths.arrArrow[7].activeSelf);
        Do("wait 2.1");
        Assert.True(AtView(3));
        Assert.False(paths.getIsMoving());
        Assert.False(paths.arrArrow[7].activeSelf);

        paths.playPath(4, 0);
        Assert.True(paths.arrArrow[23].activeSelf);
        Do("wait 2.1");
        Assert.True(AtView(0));
    }

    [Fact]
    public void SkipButtonSpinsAboutItsUpAxisOnlyOnceItsDelayHasPassedWhileShown()
    {
        Program.Open("play");
        GameObject button = new GameObject("ui_skip");
        button.AddComponent<Renderer>();
        button.AddComponent<BoxCollider>();
        Btn_Skip skip = button.AddComponent<Btn_Skip>();
        skip.scWnd = button.AddComponent<UI_Window>();
        skip.fAngle = 90;
        skip.delayTime = 1;
        // Before onShow the button does not turn, even once its delay has passed.
        Do("wait 2");
        Assert.Equal(1f, button.transform.forward.z);

        skip.onShow(false);
        Do("wait 0.9");
        // Shown but still within its one-second delay, the button keeps its forward vector.
        Assert.Equal(1f, button.transform.forward.z);
        Do("wait 1.1");
        // After the delay the forward vector stays level and swings toward +x, so the spin is
        // about the up axis.
        Assert.InRange(button.transform.forward.y, -1e-4f, 1e-4f);
        Assert.True(button.transform.forward.x > 0.9f);
    }
}

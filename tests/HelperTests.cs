/*
 * Checks the small scene helpers one at a time: the screen fader, the float tweens that drive NGUI
 * widgets, pop-up text, the aspect-ratio scaler, texture scrolling, self-removing particles,
 * delayed activation and component removal, and a section timer. Most tests build an empty scene
 * with Host.Build and create their objects inside its callback. They advance time with Play.For or
 * Host.Step and compare with ranges or tolerances, since values read mid-animation depend on the
 * frame step. The fader and the tween handler are reached through static calls that create their
 * own scene objects, which the tests then find by name.
 */
using System.Threading;
using UnityEngine;
using Xunit;

public class HelperTests
{
    /// <summary>
    /// Uniform scale of size f, so each ratio preset reads back as a single number on x.
    /// </summary>
    static Vector3 V(float f) { return Vector3.one * f; }

    [Fact]
    public void FaderMakesItsOwnObjectAndFadesOutInAndFills()
    {
        Host.Build(() => { });
        // Starting from alpha 0, a 0.5 s fade-out is about half done at 0.25 s and complete by
        // 0.55 s.
        FadeInOutBehaviour.Alpha = 0f;
        FadeInOutBehaviour.method_FadeOut(0.5f, Color.red);
        // The scene was built empty, so this object named FadeInOutBehaviour exists only because
        // the static fade call created it.
        FadeInOutBehaviour fader = Play.Find<FadeInOutBehaviour>("FadeInOutBehaviour");
        Play.For(0.25f);
        Assert.InRange(FadeInOutBehaviour.Alpha, 0.4f, 0.6f);
        Play.For(0.3f);
        Assert.Equal(1f, FadeInOutBehaviour.Alpha, 3);
        Assert.Equal(Color.red.g, fader.GUI_Color.g);

        FadeInOutBehaviour.method_FadeIn(0.5f);
        Play.For(0.6f);
        Assert.Equal(0f, FadeInOutBehaviour.Alpha, 3);

        // Fill sets alpha to 1 at once, but the new color is only read back after the next frame.
        FadeInOutBehaviour.method_Fill(Color.blue);
        Assert.Equal(1f, FadeInOutBehaviour.Alpha);
        Play.For(Program.Frame);
        Assert.Equal(Color.blue.b, fader.GUI_Color.b);
        // The red channel is 0, so the blue fill replaced the earlier red rather than blending
        // with it.
        Assert.Equal(0f, fader.GUI_Color.r);
    }

    [Fact]
    public void FaderSkipsAFadeThatWouldEndWhereItIs()
    {
        Host.Build(() => { });
        FadeInOutBehaviour.method_Fill(Color.red);
        // Alpha is already 1 after the fill, so a fade-out that would end at 1 is skipped. The
        // color stays red (green 0) instead of turning white.
        FadeInOutBehaviour.method_FadeOut(1f, Color.white);
        Play.For(Program.Frame);
        Assert.Equal(1f, FadeInOutBehaviour.Alpha);
        Assert.Equal(0f, Play.Find<FadeInOutBehaviour>("FadeInOutBehaviour").GUI_Color.g);
    }

    [Fact]
    public void TweensRunLabelSliderPanelAndSpriteToTheirTargets()
    {
        Host.Build(() => { });
        UILabel label = Play.Object("Label", typeof(UILabel)).GetComponent<UILabel>();
        GameObject slider = Play.Object("Slider", typeof(UISlider));
        UIPanel panel = Play.Object("Panel", typeof(UIPanel)).GetComponent<UIPanel>();
        UISprite sprite = Play.Object("Sprite", typeof(UISprite)).GetComponent<UISprite>();
        LerpFloatHandler tweens = LerpFloatHandler.GetInstance();
        // GetInstance places the tween handler under an object named _Script.
        Assert.Equal("_Script", tweens.transform.parent.name);

        tweens.NGUILabel_NumberShow(label, 1f, 0f, 10f);
        // With no start value given, the slider tweens from its current 0 toward 0.5 over 1 s, so
        // it reads about 0.25 at the halfway point.
        tweens.NGUISlider_Value(slider, 1f, 0.5f);
        tweens.NGUIPanel_Alpha(panel, 1f, 0f);
        tweens.NGUISprite_FillAmount(sprite, 1f, 2f);
        Play.For(0.5f);
        Assert.InRange(int.Parse(label.text), 3, 6);
        Assert.InRange(slider.GetComponent<UISlider>().value, 0.2f, 0.3f);
        Assert.InRange(panel.alpha, 0.4f, 0.6f);
        Play.For(0.6f);
        Assert.Equal("10", label.text);
        Assert.Equal(0.5f, slider.GetComponent<UISlider>().value);
        Assert.Equal(0f, panel.alpha);
        // The sprite was given a target of 2, and its fill amount is expected to end at 1.
        Assert.Equal(1f, sprite.fillAmount);
    }

    [Fact]
    public void NewTweenOnAWidgetReplacesTheRunningOneAndAStoppedOneHolds()
    {
        Host.Build(() => { });
        UISlider first = Play.Object("First", typeof(UISlider)).GetComponent<UISlider>();
        UISlider second = Play.Object("Second", typeof(UISlider)).GetComponent<UISlider>();
        UILabel label = Play.Object("Label", typeof(UILabel)).GetComponent<UILabel>();
        LerpFloatHandler tweens = LerpFloatHandler.GetInstance();
        // The first slider runs a 2 s tween from 0 to 1, the second a 1 s tween.
        tweens.NGUISlider_Value(first, 2f, 0f, 1f);
        tweens.NGUISlider_Value(second, 1f, 0f, 1f);
        tweens.NGUILabel_NumberShow(label, 1f, 0f, 10f);
        Play.For(0.2f);
        // A new tween on the same slider replaces the running one, so it ends at 0 rather than 1.
        tweens.NGUISlider_Value(first, 0.5f, 0.5f, 0f);
        tweens.NGUILabel_NumberShow(label, 1f, 0f, 100f);
        Play.For(0.3f);
        // The label was retargeted 0 to 100 over 1 s at 0.2 s, so 0.3 s later it shows a value
        // between 15 and 45, not one near 10.
        Assert.InRange(int.Parse(label.text), 15, 45);
        float held = second.value;
        // Tweens are stopped by the widget's instance ID. The call returns true when one was
        // running, and the slider keeps the value it had.
        Assert.True(tweens.method_StopLerp(second.GetInstanceID()));
        Play.For(2.5f);
        Assert.Equal(0f, first.value);
        Assert.Equal(held, second.value);
        Assert.Equal("100", label.text);
    }

    [Fact]
    public void PopTextScalesMovesAndHidesAtTheEndOfTheMove()
    {
        Host.Build(() => Play.Object("Pop", typeof(Renderer), typeof(PopTextBehaviour)));
        PopTextBehaviour pop = Play.Find<PopTextBehaviour>("Pop");
        Play.For(Program.Frame);
        // After the first frame the pop text is hidden until StartPop shows it.
        Assert.False(pop.renderer.enabled);
        pop.StartPop();
        Assert.True(pop.renderer.enabled);
        Play.For(0.5f);
        // Halfway through the scaling, x scale is near 0.5 and the text has risen to between 2.3
        // and 2.37.
        Assert.InRange(pop.transform.localScale.x, 0.45f, 0.55f);
        Assert.InRange(pop.transform.localPosition.y, 2.3f, 2.37f);
        Play.For(0.6f);
        Assert.Equal(1f, pop.transform.localScale.y);
        Assert.True(pop.renderer.enabled);
        Play.For(0.5f);
        // The renderer hides only when the move ends at y 3, after the scale has already reached
        // 1.
        Assert.False(pop.renderer.enabled);
        Assert.Equal(3f, pop.transform.localPosition.y);
    }

    /// <summary>
    /// Sets the screen size, builds a scaler with presets 1 to 5 for five ratio bands, and returns
    /// the x scale read straight after the build.
    /// </summary>
    static float Scale(int width, int height)
    {
        Host.SetScreen(width, height);
        Host.Build(() =>
        {
            ScreenScaleBehaviour s = Play.Object("Scaled", typeof(ScreenScaleBehaviour)).GetComponent<ScreenScaleBehaviour>();
            s.LessThan_3_2 = V(1);
            s._3_2 = V(2);
            s._16_10 = V(3);
            s._16_9 = V(4);
            s.GreaterThan_16_9 = V(5);
        });
        return GameObject.Find("Scaled").transform.localScale.x;
    }

    [Fact]
    public void ScreenScaleTakesThePresetOfTheRatioOrInterpolatesBetweenTwo()
    {
        // 1024/768 is about 1.33, below 3:2, so the first preset applies. 640x960 gives the same 2
        // as 960x640, so orientation does not matter.
        Assert.Equal(1f, Scale(1024, 768));
        Assert.Equal(2f, Scale(960, 640));
        Assert.Equal(2f, Scale(640, 960));
        // 1550/1000 is 1.55, halfway between 3:2 (1.5) and 16:10 (1.6), so the scale is halfway
        // between 2 and 3.
        Assert.Equal(2.5f, Scale(1550, 1000), 3);
        Assert.Equal(3f, Scale(1280, 800));
        // 1689/1000 is about 1.689, halfway between 1.6 and 16:9 (about 1.778), giving 3.5.
        Assert.Equal(3.5f, Scale(1689, 1000), 2);
        Assert.Equal(4f, Scale(1920, 1080));
        // 2400/1000 is 2.4, above 16:9, so the last preset applies.
        Assert.Equal(5f, Scale(2400, 1000));
        Play.For(Program.Frame);
        // After one frame the scaler component has removed itself from the object.
        Assert.Null(GameObject.Find("Scaled").GetComponent<ScreenScaleBehaviour>());
        // Puts the screen back to 800x480 so later tests do not run at 2400x1000.
        Host.SetScreen(800, 480);
    }

    [Fact]
    public void TextureOffsetMovesEachFrameInItsDirection()
    {
        Material shared = new Material("Scroll");
        Host.Build(() =>
        {
            foreach (var direction in new[] { TextureShiftBehaviour.ScrollDirection.SD_LefttoRight, TextureShiftBehaviour.ScrollDirection.SD_ToptoDown })
            {
                GameObject go = Play.Object(direction.ToString(), typeof(Renderer), typeof(TextureShiftBehaviour));
                // Both objects start on one shared material, so scrolling them must not touch that
                // shared copy.
                go.renderer.sharedMaterial = shared;
                go.GetComponent<TextureShiftBehaviour>().direction = direction;
                go.GetComponent<TextureShiftBehaviour>().scrollSpeed = 0.5f;
            }
        });
        for (int i = 0; i < 10; i++) Host.Step(0.1f);
        Vector2 right = GameObject.Find("SD_LefttoRight").renderer.material.mainTextureOffset;
        Vector2 down = GameObject.Find("SD_ToptoDown").renderer.material.mainTextureOffset;
        // Ten 0.1 s steps at speed 0.5 move the offset 0.5. Left-to-right grows x, and top-to-down
        // moves y negative.
        Assert.Equal(0.5f, right.x, 4);
        Assert.Equal(0f, right.y);
        Assert.Equal(-0.5f, down.y, 4);
        // The shared material's offset is still 0, since each renderer scrolled its own material
        // instance.
        Assert.Equal(0f, shared.mainTextureOffset.x);
    }

    [Fact]
    public void ParticleObjectGoesOnceItsSystemsHaveFinished()
    {
        Host.Build(() =>
        {
            Play.Object("Burst", typeof(AutoDestructShuriken)).GetComponent<ParticleSystem>().duration = 1f;
            GameObject trail = Play.Object("Trail", typeof(AutoDestructShuriken));
            trail.GetComponent<AutoDestructShuriken>().OnlyDeactivate = true;
            trail.GetComponent<ParticleSystem>().duration = 1f;
            GameObject sparks = Play.Object("Sparks", typeof(ParticleSystem));
            sparks.GetComponent<ParticleSystem>().duration = 2f;
            // Sparks is a 2 s system under Trail, so Trail must wait for its child as well as its
            // own 1 s system.
            sparks.transform.parent = trail.transform;
        });
        GameObject burst = GameObject.Find("Burst"), trailObject = GameObject.Find("Trail");
        Play.For(0.9f);
        Assert.True(burst != null);
        Play.For(0.7f);
        // Burst has only a 1 s system and is destroyed between 0.9 s and 1.6 s.
        Assert.True(burst == null);
        Assert.True(trailObject.activeSelf);
        Play.For(1f);
        Assert.True(trailObject != null);
        // With OnlyDeactivate set, Trail is deactivated rather than destroyed, and only after its
        // 2 s child has finished.
        Assert.False(trailObject.activeSelf);
    }

    [Fact]
    public void ObjectsSwitchNowOrAfterADelayAndComponentsGoAfterADelay()
    {
        GameObject now = null, later = null, holder = null;
        Host.Build(() =>
        {
            now = Play.Object("Now");
            later = Play.Object("Later");
            later.SetActive(false);
            holder = Play.Object("Holder", typeof(Renderer), typeof(Controller_ComponentListener));
        });
        // A zero delay switches the object at once, inside the call.
        Method.DelayActiveObject(now, false, 0f);
        Assert.False(now.activeSelf);
        Method.DelayActiveObject(later, true, 1f);
        holder.GetComponent<Controller_ComponentListener>().method_DelayRemove(holder.renderer, 0.8f);
        Play.For(0.5f);
        Assert.False(later.activeSelf);
        Assert.NotNull(holder.renderer);
        Play.For(0.6f);
        Assert.True(later.activeSelf);
        // Once each delayed switch is done, the Controller_DelayActiveObject helper is gone from
        // its object.
        Assert.Null(later.GetComponent<Controller_DelayActiveObject>());
        Assert.Null(now.GetComponent<Controller_DelayActiveObject>());
        Assert.Null(holder.renderer);
        // The renderer is removed after its 0.8 s delay, and the listener then removes itself as
        // well.
        Assert.Null(holder.GetComponent<Controller_ComponentListener>());
    }

    [Fact]
    public void TimerTimesNamedSectionsOneAfterAnother()
    {
        Timer timer = new Timer();
        timer.StartTimer("load");
        Thread.Sleep(30);
        // Starting a named section ends the one before it, so load covers about 30 ms of sleep and
        // play about 10 ms.
        timer.StartTimer("play");
        Thread.Sleep(10);
        timer.StopTimer();
        Assert.InRange(timer.GetTime("load"), 0.025f, 1f);
        Assert.InRange(timer.GetTime("play"), 0.005f, timer.GetTime("load"));
        // An unknown section name reads 0, and the total equals the sum of the sections.
        Assert.Equal(0f, timer.GetTime("missing"));
        Assert.Equal(timer.GetTime("load") + timer.GetTime("play"), timer.GetTotalTime(), 5);
        float play = timer.GetTime("play");
        timer.StopTimer();
        timer.StartTimer("rest");
        // A second StopTimer and a new section leave the stored play time unchanged.
        Assert.Equal(play, timer.GetTime("play"));
        timer.Clear();
        Assert.Empty(timer.GetTimers());
    }
}

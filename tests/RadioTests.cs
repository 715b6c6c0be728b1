/*
 * Checks three timed displays. The alarm counts down, shows random four-digit numbers and flickers
 * its screen while glitching, and shows the local time once switched to it. The clock hands follow
 * the system clock, with one sound per second. The radio trigger shows its prompt only while aimed
 * at and zoomed. Its input then turns the radio on, sets the shared flags and switches the alarm
 * from glitch to time.
 */
using System;
using UnityEngine;
using Xunit;

public class RadioTests : Host {
    [Fact]
    public void AlarmCountsDownGlitchesAndShowsTheClock() {
        var alarm = Add<_alram_logic>();
        alarm._text = alarm.gameObject.AddComponent<TextMesh>();
        alarm._screen_on = new GameObject("screen");
        alarm._t = 10;
        alarm._timer_smooth = 2;
        // Starting from 10 with a smoothing of 2, one second is expected to read "8".
        Engine.Run(1);
        Assert.Equal("8", alarm._text.text);
        alarm._glitch = true;
        bool on = false, off = false;
        // Every glitch frame must show a number from 1000 to 9999, and the screen must be seen
        // both on and off over 50 frames.
        for (int i = 0; i < 50; i++) {
            Engine.Frame();
            Assert.Matches("^[1-9][0-9]{3}$", alarm._text.text);
            on |= alarm._screen_on.activeSelf; off |= !alarm._screen_on.activeSelf;
        }
        Assert.True(on && off);
        alarm._glitch = false;
        alarm._time = true;
        // Reading the clock before and after the frame lets the check pass if the minute changes
        // between them.
        string before = DateTime.Now.ToString("hh:mm");
        Engine.Frame();
        Assert.Contains(alarm._text.text, new[] { before, DateTime.Now.ToString("hh:mm") });
    }

    [Fact]
    public void ClockHandsFollowTheSystemClockAndTickEachSecond() {
        var clock = Add<_clock_handler>();
        clock._hour = new GameObject("hour").transform;
        clock._minutes = new GameObject("minutes").transform;
        clock._seconds = new GameObject("seconds").transform;
        clock._audio = clock.gameObject.AddComponent<AudioSource>();
        clock._seconds_to_degrees = 1;
        float last = 0;
        int seconds = 0;
        // The loop uses real time, with 20 ms sleeps, because the clock reads the system time.
        // Each change of the seconds value must match exactly one one-shot sound.
        for (var end = DateTime.Now.AddSeconds(1.1); DateTime.Now < end; System.Threading.Thread.Sleep(20)) {
            Engine.Frame();
            if (clock._s != last) seconds++;
            last = clock._s;
        }
        var now = DateTime.Now;
        Assert.True(seconds >= 1);
        Assert.Equal(seconds, clock._audio.oneShots.Count);
        // Routing the expected angles through Quaternion.Euler brings them into the 0..360 range
        // that localEulerAngles reports.
        Assert.Equal(Quaternion.Euler(0, 0, -6 * now.Minute).eulerAngles.z, clock._minutes.localEulerAngles.z, 1);
        Assert.Equal(Quaternion.Euler(0, 0, -30 * now.Hour).eulerAngles.z, clock._hour.localEulerAngles.z, 1);
    }

    [Fact]
    public void RadioPromptShowsWhileAimedAndZoomedAndItsInputLatchesTheRadio() {
        var radio = Wire(Add<_trigger_radio>());
        radio._on_screen.SetActive(false);
        radio._script_alarm_logic._glitch = true;
        var prompt = radio._script_ui_interact_radio;
        radio._raycast = true;
        Engine.Frame();
        Assert.False(prompt._enabled);
        radio._cam_zoomed = true;
        Engine.Frame();
        Assert.True(prompt._enabled);
        // The input latches the radio even though the raycast has just been dropped: screen on,
        // both manager flags set, the alarm on time and the prompt off.
        prompt._input = true;
        radio._raycast = false;
        Engine.Frame();
        Assert.True(radio._enabled && radio._on_screen.activeSelf);
        Assert.True(radio._script_sfx_manager._radio_awake && radio._script_hell_handler._radio_enabled);
        Assert.True(radio._script_alarm_logic._time);
        Assert.False(radio._script_alarm_logic._glitch || prompt._enabled);
        var sfx = Add<_radio_sfx>();
        sfx._a = sfx.gameObject.AddComponent<AudioSource>();
        sfx._smooth = 1;
        // With a smoothing of 1, after 2 s the radio volume should sit between 0.15 and 0.3.
        Engine.Run(2);
        Assert.InRange(sfx._a.volume, 0.15f, 0.3f);
    }
}

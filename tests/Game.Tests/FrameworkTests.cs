/*
 * Tests the game's timing and animation helpers inside a GameScene, which advances simulated time
 * with Wait. Each test schedules work, steps time just before and just after the expected moment,
 * and counts the callbacks that have run. This checks both that a callback fires at the right time
 * and that it fires only once.
 */
using UnityEngine;
using Xunit;

public class FrameworkTests
{
    [Fact]
    public void TimeoutRunsOnceAfterItsTimeAndRemoveAllCancelsPending()
    {
        using (GameScene g = new GameScene())
        {
            int ran = 0, cancelled = 0;
            // A one-second timeout has not run at 0.9 s and has run by 1.1 s. It is still at one
            // run at 3.1 s, so it fires only once.
            SetTimeout.add(1f, () => ran++);
            g.Wait(0.9f);
            Assert.Equal(0, ran);
            g.Wait(0.2f);
            Assert.Equal(1, ran);
            g.Wait(2f);
            Assert.Equal(1, ran);

            SetTimeout.add(0.5f, () => cancelled++);
            // RemoveAll is expected to cancel both pending timeouts, whatever the third argument
            // is.
            SetTimeout.add(0.5f, () => cancelled++, false);
            SetTimeout.RemoveAll();
            g.Wait(2f);
            Assert.Equal(0, cancelled);
        }
    }

    [Fact]
    public void PauseContinueCancelAndResetActOnARunningTimer()
    {
        using (GameScene g = new GameScene())
        {
            // A MyTimeManager is put in the scene before any MyTime is started.
            new GameObject("Timers").AddComponent<MyTimeManager>();
            MyTime timer = new MyTime(1f);
            int ends = 0;
            timer.OnEnd = () => ends++;
            timer.Start();
            g.Wait(0.5f);
            timer.Pause();
            // The timer is paused about halfway. The next two seconds must leave Ratio unchanged
            // to three decimals and fire no OnEnd. After Continue, only the remaining 0.5 s is
            // needed, so 0.6 s is enough.
            float ratio = timer.Ratio;
            g.Wait(2f);
            Assert.Equal(0, ends);
            Assert.Equal(ratio, timer.Ratio, 3);
            timer.Continue();
            g.Wait(0.6f);
            Assert.Equal(1, ends);

            timer.Start();
            g.Wait(0.5f);
            timer.Cancel();
            g.Wait(2f);
            Assert.Equal(1, ends);
            // After Cancel, Reset starts over from zero. There is no end at 0.9 s, and the second
            // end comes by 1.1 s.
            timer.Reset();
            g.Wait(0.9f);
            Assert.Equal(1, ends);
            g.Wait(0.2f);
            Assert.Equal(2, ends);

            MyTime looping = new MyTime(1f, true);
            int loops = 0;
            looping.OnLoop = () => loops++;
            looping.Start();
            g.Wait(2.5f);
            // A looping one-second timer run for 2.5 s loops twice and is about halfway through
            // its third run.
            Assert.Equal(2, loops);
            Assert.InRange(looping.Ratio, 0.4f, 0.6f);
        }
    }

    [Fact]
    public void CommonAnimationCallsEachEndActionOnceAtTheEndOfItsChannel()
    {
        using (GameScene g = new GameScene())
        {
            CommonAnimation anim = new GameObject("Anim").AddComponent<CommonAnimation>();
            anim.time = 0.5f;
            anim.alpha = true;
            anim.alphaList.Add(0);
            anim.alphaList.Add(1);
            int fades = 0, moves = 0;
            // Like the levels: the fade's end switches to a move and plays again.
            anim.alphaEndAction = () =>
            {
                fades++;
                anim.alpha = false;
                anim.point = true;
                anim.pointList.Add(Vector3.zero);
                anim.pointList.Add(new Vector3(100, 0, 0));
                anim.pointEndAction = () => moves++;
                anim.Play();
            };
            anim.Play();
            // Halfway through the 0.5 s fade, alpha is between its two keys. At 0.55 s the fade
            // has ended once, but the move it started has not. By 1.55 s the move has ended too,
            // with alpha still 1 and x at 100.
            g.Wait(0.25f);
            Assert.Equal(0, fades);
            Assert.InRange(anim.GetComponent<CanvasGroup>().alpha, 0.3f, 0.7f);
            g.Wait(0.3f);
            Assert.Equal(1, fades);
            Assert.Equal(0, moves);
            g.Wait(1f);
            Assert.Equal(1, fades);
            Assert.Equal(1, moves);
            Assert.Equal(1f, anim.GetComponent<CanvasGroup>().alpha);
            Assert.Equal(100f, anim.transform.localPosition.x, 3);
        }
    }
}

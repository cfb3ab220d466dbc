/*
 * Measures time since a start point in level-load time, leaving out time spent paused, and can
 * signal every timeDelay seconds. StartTimer records the start, while pause and resume add up the
 * paused time. The elapsed getters recompute seconds only while the timer is running and not
 * paused, and otherwise return the last value. Toggle returns true once at least timeDelay seconds
 * have passed since its last true result, and counts those hits.
 */
using UnityEngine;

public class Timer
{
    private int toggleCounter;
    /// <summary>
    /// -1 marks values not yet set; ResetTimer sets them to 0 or to the current level time.
    /// </summary>
    private double start = -1;
    private double startTime = -1;
    private double seconds = -1;
    private double start_paused_seconds = -1;
    private double paused_seconds = -1;


    public bool isStarted;
    public bool isPaused;

    private float timeDelay;

    public void ResetTimer()
    {
        isStarted = false;
        start_paused_seconds = 0;
        paused_seconds = 0;
        isPaused = false;


        start = Time.timeSinceLevelLoad;
        startTime = 0;
        toggleCounter = 0;
    }

    public void ResetToggleCounter()
    {
        toggleCounter = 0;
    }

    public void Stop()
    {
        ResetTimer();
        isPaused = false;
        isStarted = false;
    }
    public int GetToggleCount()
    {
        return toggleCounter;
    }

    public void StartTimer()
    {
        // A running timer ignores further start calls, so its elapsed time is kept.
        if (isStarted)
            return;

        ResetTimer();
        startTime = 0;
        start = Time.timeSinceLevelLoad;
        isStarted = true;
        isPaused = false;
    }

    public void pause()
    {
        start_paused_seconds = Time.timeSinceLevelLoad;
        isPaused = true;
    }

    public void resume()
    {
        isPaused = false;
        // Adds the length of this pause: paused at 10 s and resumed at 14 s adds 4 s.
        paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;


    }

    public void SetTimeDuration(float t)
    {
        timeDelay = t;
    }

    public void Increment(float t)
    {
        start += t;

        // Moving start past the present would give negative elapsed time, so the timer resets and
        // stops instead.
        if (start > Time.timeSinceLevelLoad)
        {
            ResetTimer();
            return;
        }
    }

    public void Decrement(float t)
    {
        start -= t;

        // A start below zero also resets and stops the timer.
        if (start < 0)
        {
            ResetTimer();
            return;
        }
    }

    public int GetElapsedTime()
    {
        if (!isPaused && isStarted)
        {
            // For example, level time 30 s, start 5 s and 4 s paused give 21.
            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
            return (int)seconds;
        }
        else
        {
            return (int)seconds;
        }

    }

    public float GetElapsedSeconds()
    {
        if (!isPaused && isStarted)
        {
            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
            return (float)seconds;
        }
        else
        {
            return (float)seconds;
        }

    }

    public bool Toggle()
    {
        if (!isPaused && isStarted)
        {
            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
            // With timeDelay 2 and checks at 1.5, 2.1 and 3.9 s, only the 2.1 s call returns true,
            // and the next true needs at least 4.1 s.
            if (seconds - startTime >= timeDelay)
            {
                startTime = seconds;
                ++toggleCounter;
                return true;
            }
            else return false;
        }
        else
        {
            return false;
        }
    }
}

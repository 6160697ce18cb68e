/*
 * Tracks playback of one FrameEventData against elapsed time, turning frame numbers into times by
 * dividing them by the frame argument of Trigger. State goes from 0 (waiting) to 2 (running) to 1
 * (done), or straight from 0 to 1 when the begin and end frames are equal.
 */
using Assets.Scripts.Core.World.Scene.Element.Command;

namespace Assets.Scripts.Core.World.Scene.Element
{
    public class FrameEvent
    {
        public FrameEvent(FrameEventData _data)
        {
            Data  = _data;
            Lerp  = 0;
            State = 0;
        }

        public float Lerp { get; private set; }
        public int State { get; private set; }

        public FrameEventData Data
        {
            get;
            set;
        }

        /// <summary>
        /// Returns true on each call while the event is active; Lerp holds progress through the
        /// frame range, clamped to 0..1, and stays 1 for instant events.
        /// </summary>
        public bool Trigger(int frame, float time)
        {
            if (Data == null)
            {
                return false;
            }

            if (Data.BeginFrame == Data.EndFrame)
            {
                if (State == 0)
                {
                    // instance event
                    float beginTime = (float)Data.BeginFrame / frame;
                    if (time >= beginTime)
                    {
                        Lerp  = 1;
                        State = 1;
                        return true;
                    }
                }
            }
            else
            {
                if (State == 0)
                {
                    // trigger event
                    float beginTime = (float)Data.BeginFrame / frame;
                    if (time >= beginTime)
                    {
                        // Falling through into the State 2 block lets the starting call already
                        // return true with Lerp computed.
                        State = 2;
                    }
                }

                if (State == 2)
                {
                    // tween event
                    float beginTime = (float)Data.BeginFrame / frame;
                    float endTime   = (float)Data.EndFrame / frame;

                    if (time >= endTime)
                    {
                        // The call that reaches the end still returns true with Lerp 1; later
                        // calls return false.
                        State = 1;
                    }

                    // Example: frames 10 to 20 with frame 10 span times 1.0 to 2.0, so time 1.5
                    // gives Lerp 0.5.
                    Lerp = (time - beginTime) / (endTime - beginTime);
                    if (Lerp < 0)
                    {
                        Lerp = 0;
                    }

                    if (Lerp > 1)
                    {
                        Lerp = 1;
                    }

                    return true;
                }
            }

            return false;
        }
    }
}

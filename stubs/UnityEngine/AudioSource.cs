// Stand-in for UnityEngine.AudioSource: it is the speaker, so Play prints the clip's name and pitch.
using System.Globalization;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;

        public void Play()
        {
            System.Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[sound] {0} (pitch {1:0.000})", clip.name, pitch));
        }
    }
}

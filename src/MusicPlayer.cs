using UnityEngine;

/// <summary>
/// The level's sounds: nature sound, pause music and leaderboard music, each on its AudioSource.
/// </summary>
public class MusicPlayer : MonoBehaviour
{
    public AudioSource natureSound;
    public AudioSource pauseMusic;
    public AudioSource leaderboardMusic;

    public void MuteNatureSound(bool mute)
    {
        natureSound.mute = mute;
    }

    public void PlayPauseMusic(bool play)
    {
        Play(pauseMusic, play);
    }

    public void PlayLeaderboardMusic(bool play)
    {
        Play(leaderboardMusic, play);
    }

    private void Play(AudioSource music, bool play)
    {
        if (play) music.Play(); else music.Stop();
    }
}

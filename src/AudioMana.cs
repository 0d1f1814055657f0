/*
 * Plays short sound effects through one AudioSource. The static ok and buy use the instance that
 * Awake stores, so they need Awake to have run first.
 */
using UnityEngine;

public class AudioMana : MonoBehaviour
{
    public static AudioMana inst;

    public AudioSource seSource;
    public AudioClip okClip;
    public AudioClip buyClip;

    void Awake() {
        inst = this;
    }

    public static void ok() {
        inst.play(inst.okClip);
    }

    public static void buy() {
        inst.play(inst.buyClip);
    }

    void play(AudioClip clip) {
        seSource.clip = clip;
        seSource.Play();
    }
}

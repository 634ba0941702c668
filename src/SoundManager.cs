/*
 * Plays background music and one-shot effects through a lazily created singleton on a GameObject
 * named "SoundManager". Music lives on one named object that each PlaySound call replaces, while
 * each effect gets its own short-lived object. The static flags, where 0 means enabled, come from
 * PlayerPrefs.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public static int SoundON = 0;
    public static int EffectON = 0;
    private static SoundManager instance;
    private static GameObject container;

    public static SoundManager GetInstance()
    {
        // Unity's overloaded bool check treats a destroyed instance as missing, so the object and
        // component are created again then.
        if (!instance)
        {
            container = new GameObject();
            container.name = "SoundManager";
            instance = container.AddComponent(typeof(SoundManager)) as SoundManager;
        }
        return instance;
    }

    #region----------------------------------------------------------------------------- Import Sounds. Clip and Effect.
    
    public void PlaySound(string SoundName, bool Lop, float volume)
    {
        // Destroys the previous music object found by this name so only one track plays; the new
        // object reuses the name so the next call finds it.
        if (GameObject.Find("Sonidos: ") != null) Destroy(GameObject.Find("Sonidos: ").gameObject);

        GameObject audioObj; 

        audioObj = new GameObject("Sonidos: ");
        AudioSource source = audioObj.AddComponent<AudioSource>();

        // A nonzero SoundON still creates the object but leaves it silent.
        if (SoundON == 0)
        {
            audioObj.audio.clip = Resources.Load("Sonidos/" + SoundName) as AudioClip;
            audioObj.audio.loop = Lop;
            audioObj.audio.volume = volume;
            audioObj.audio.Play();
        }
        else
            audioObj.audio.Stop();

    }

    public void PlayEffect(string EffectName, float volume = 1)
    {
        if (EffectON == 0)
        {
            GameObject audioObj;
            audioObj = new GameObject("Audio: ");
            AudioSource source = audioObj.AddComponent<AudioSource>();
            source.clip = Resources.Load("Sonidos/" + EffectName) as AudioClip;
            source.volume = volume;
            source.Play();
            // Removes the temporary object once the clip's length in seconds has passed.
            Destroy(audioObj, source.clip.length);
        }
    }
    #endregion

    #region ----------------------------------------------------------------------------- Cargar Playersprefs Sonido.

    public static void CargarSoundPrefs()
    {
        // GetInt returns 0 for a missing key, so both flags start enabled until a nonzero value is
        // stored.
        SoundON = PlayerPrefs.GetInt("SonidosBubblePlanet");
        EffectON = PlayerPrefs.GetInt("EfectosBubblePlanet");
    }


    #endregion

}

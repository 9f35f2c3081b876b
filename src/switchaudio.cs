using UnityEngine;

public class switchaudio : MonoBehaviour
{
    public AudioClip[] audios;
    public int i;
    public float j;
    public AudioSource AudSour;
    public int m = 7;


    // Start is called before the first frame update
    void Start()
    {

        // Needs an AudioSource on this GameObject; Start throws without one.
        AudSour = GetComponent<AudioSource>();
        AudSour.clip = null;
        AudSour.Play();



    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// p indexes audios and must lie in 0..audios.Length-1, or this throws.
    /// </summary>
    public void Playaudiom(int p)
    {
        GetComponent<AudioSource>().clip = audios[p];
        GetComponent<AudioSource>().Play();
    }


    /// <summary>
    /// Swaps in clip p before stopping, so p must still be a valid index.
    /// </summary>
    public void Stopaudiom(int p) {
        GetComponent<AudioSource>().clip = audios[p];
        GetComponent<AudioSource>().Stop();
    }

}

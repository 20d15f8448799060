using UnityEngine;
using System.Collections;

public class OSTLoop : MonoBehaviour
{
    public AudioSource audioSource1;
    public AudioSource audioSource2;
    public AudioSource audioSource3Boss;
    public AudioSource audioSource4Boss;

    public GameObject CrabBoss;

    void Start()
    {
        audioSource1.Play();

        StartCoroutine(PlaySecondSoundAfterFirst());

        // The boss stays hidden until the player enters this trigger.
        CrabBoss.SetActive(false);
    }

    IEnumerator PlaySecondSoundAfterFirst()
    {
  
        // Polls each frame until the first track ends, so the second follows it without overlap.
        yield return new WaitWhile(() => audioSource1.isPlaying);


        audioSource2.Play();
    }

    IEnumerator PlayFourthSoundAfterThird()
    {
        yield return new WaitWhile(() => audioSource3Boss.isPlaying);

        audioSource4Boss.Play();
    }

    private void OnTriggerEnter(Collider other) {
        if(other.CompareTag("Player"))
        {
            // Level tracks stop before the boss track starts, and so does the wait for the second
            // one. The fourth source waits for the third to finish.
            StopAllCoroutines();
            audioSource1.Stop();
            audioSource2.Stop();
            

            audioSource3Boss.Play();

            StartCoroutine(PlayFourthSoundAfterThird());

            CrabBoss.SetActive(true);
        }
        
        
    }

}

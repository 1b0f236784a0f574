/*
 * Hides its label, then shows it again after _delay seconds and plays the audio source if
 * _audioPlay is set.
 */
using UnityEngine;
using System.Collections;

public class DelayLabel : MonoBehaviour
{
    public float _delay;
    public UILabel _label;
    public AudioSource _clip;
    public bool _audioPlay;

	void Start ()
    {
	}

    void StartDelay()
    {
        // Fetches the label from this object, replacing any label set in the inspector.
        _label = this.gameObject.GetComponent<UILabel>();
        _label.alpha = 0f;

        StartCoroutine(WaitAndShow(_delay));
    }

    IEnumerator WaitAndShow(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        _label.alpha = 1f;
        if (_audioPlay)
        {
            _clip.Play();
        }
    }
}

/*
 * Shows a short toast. ShowMessage sets the text and restarts the Show coroutine, which scales the
 * window up from zero, waits, scales it back down and deactivates it. Init must run first, because
 * it sets the static Instance that other panels call.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MessageWindow:MonoBehaviour
{
    public static MessageWindow Instance;

    public Text txt;
    public float timeA=0.3f;
    public float wait=0.6f;
    public float timerV=0.3f;

    public void Init()
    {
        Instance = this;
        this.gameObject.SetActive(false);
        this.transform.localScale = Vector3.zero;
    }

    public void ShowMessage(string mes)
    {
        txt.text = mes;

        // Stopping by name first lets a new message restart the animation instead of running two
        // animations at once.
        StopCoroutine("Show");

        gameObject.SetActive(true);

        StartCoroutine("Show");
    }

    IEnumerator Show()
    {
        float t = 0;
        while (t < timeA)
        {
            t += Time.deltaTime;

            transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one, t / timeA);

            yield return 1;
        }

        yield return new WaitForSeconds(wait);

        float t1 = 0;
        while (t1 < timerV)
        {
            t1 += Time.deltaTime;

            transform.localScale = Vector3.Lerp(transform.localScale, Vector3.zero, t1 / timerV);

            yield return 1;
        }

        gameObject.SetActive(false);

    }
}

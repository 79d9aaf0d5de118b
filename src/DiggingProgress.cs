/*
 * Shows a fill sprite and spark particles for a block being dug. Play and Stop turn both on or off
 * together, and SetProgress sets the sprite's fill.
 */
using UnityEngine;

public class DiggingProgress : MonoBehaviour
{
    public UISprite imgBackground;

    public UISprite imgForeground;

    public ParticleSystem particleSpark;

    public Camera mainCamera;

    public Camera uiCamera;

    public Transform trParent;

    private Transform trProgress;

    private Transform trParticle;

    public bool IsPlaying()
    {
        return imgBackground.enabled || particleSpark.isPlaying;
    }

    public void Play()
    {
        imgForeground.enabled = true;
        imgBackground.enabled = true;
        particleSpark.Play();
    }

    public void ResetPosition(Vector3i blockPosition, Vector3 position)
    {
        // The block centre is projected through the main camera's viewport into the UI camera's
        // world space and then into trParent's local space. The sparks go to the given world
        // position directly.
        Vector3 point = new Vector3(blockPosition.x + 0.5f, blockPosition.y + 0.5f, blockPosition.z + 0.5f);
        point = mainCamera.WorldToViewportPoint(point);
        point = uiCamera.ViewportToWorldPoint(point);
        trProgress.localPosition = trParent.InverseTransformPoint(point);
        trParticle.position = position;
    }

    public void SetProgress(float progress)
    {
        imgForeground.fillAmount = progress;
    }

    private void Start()
    {
        // ResetPosition uses these cached transforms, so it needs Start to have run first.
        trProgress = imgBackground.transform;
        trParticle = particleSpark.transform;
    }

    public void Stop()
    {
        imgForeground.enabled = false;
        imgBackground.enabled = false;
        particleSpark.Stop();
    }
}

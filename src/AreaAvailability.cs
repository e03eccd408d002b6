/*
 * Tints a board area by who may play there while a card is selected, and fades a fog overlay in or
 * out. Each LateUpdate sets the area's color and then steps a four-stage fog state machine.
 * Coroutines fade the fog sprite's alpha and advance the stage when they finish, while ManageFog
 * starts a fade only from the settled stages none or yes. The area's owner changes when a
 * non-trigger collider carrying MonsterCard enters, unless alwaysPlayers is set.
 */
using UnityEngine;
using System.Collections;

public class AreaAvailability : MonoBehaviour
{
    public enum FogStage { none, appearing, yes, disappearing }

    public Color availableColor;
    public Color unavailableColor;
    public Color fullColor;
    public Color clearColor;

    public SpriteRenderer fogSprite;
    public bool alwaysPlayers;

    public FogStage fogStage;
    /// <summary>
    /// These are whole seconds, passed to the fade coroutines as floats.
    /// </summary>
    public int fogAppearingTime;
    public int fogDisappearingTime;

    public Card.Owner owner;

    // Use this for initialization
    void Start()
    {

    }

    void LateUpdate()
    {
        UpdateColor();
    }

    public void UpdateColor()
    {
        if (GameManager.cardSelected != null)
        {
            // Owner values other than bot and player leave the color as it was.
            switch (owner)
            {
                case Card.Owner.bot:
                    GetComponent<SpriteRenderer>().color = unavailableColor;
                    break;
                case Card.Owner.player:
                    GetComponent<SpriteRenderer>().color = availableColor;
                    break;
            }
        }
        else
        {
            GetComponent<SpriteRenderer>().color = clearColor;
        }

        ManageFog();
    }

    public void ManageFog()
    {
        if (GameManager.Instanse.fog)
        {
            // Fog covers only areas not owned by fogOwner. Areas it does own keep their current
            // stage.
            if (GameManager.Instanse.fogOwner != owner)
            {
                switch (fogStage)
                {
                    case FogStage.none:
                        StartCoroutine(FogAppear(fogAppearingTime));
                        fogStage = FogStage.appearing;
                        break;
                    // Reasserts the full color every frame once the fade-in has finished.
                    case FogStage.yes:
                        fogSprite.color = fullColor;
                        break;
                    default:
                        break;
                }

            }

        }
        else
        {
            // A fade-out starts only from yes. If fog turns off mid-appearing, that coroutine
            // first finishes to yes, and the fade-out begins on a later frame.
            switch (fogStage)
            {
                case FogStage.yes:
                    StartCoroutine(FogDisappear(fogDisappearingTime));
                    fogStage = FogStage.disappearing;
                    break;
                case FogStage.none:
                    fogSprite.color = clearColor;
                    break;
                default:
                    break;
            }
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        // A collider without MonsterCard makes GetComponent return null, so reading owner throws.
        // The empty catch swallows this and leaves owner unchanged.
        try
        {
            if (!other.isTrigger && !this.alwaysPlayers)
            {
                owner = other.GetComponent<MonsterCard>().owner;
            }
        }
        catch
        {
        }
    }

    public IEnumerator FogAppear(float appearingTime)
    {
        float t = 0;
        while (t < appearingTime)
        {
            // The RGB stays white and only the alpha rises from 0 to 1, so fullColor is not used
            // during the fade.
            fogSprite.color = new Color(1f, 1f, 1f, Mathf.Lerp(0, 1f, t / appearingTime));
            // Waits about one frame and advances t by that frame's deltaTime. A 2-second fade at
            // 60 fps takes roughly 120 steps.
            yield return new WaitForSeconds(Time.deltaTime);
            t += Time.deltaTime;
        }
        // If appearingTime is 0, the loop is skipped and the stage becomes yes at once.
        fogStage = FogStage.yes;
    }

    public IEnumerator FogDisappear(float disappearingTime)
    {
        float t = 0;
        while (t < disappearingTime)
        {
            fogSprite.color = new Color(1f, 1f, 1f, Mathf.Lerp(1, 0f, t / disappearingTime));
            yield return new WaitForSeconds(Time.deltaTime);
            t += Time.deltaTime;
        }
        fogStage = FogStage.none;
    }
}

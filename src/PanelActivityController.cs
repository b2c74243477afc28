/*
 * Shows or hides one menu panel, held in its first child, when a SET_ACTIVE_PANEL event carries a
 * MenuState. The LoadGame panel starts visible and all others hidden. After that, only the panel
 * matching the latest event stays shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelActivityController : MonoBehaviour
{
    public MenuState panel;
    protected GameObject content;

    private bool isActive;

    /// <summary>
    /// Kept in a field so OnDisable removes the same listener that OnEnable added.
    /// </summary>
    private EventManager.EventWrapper setPanelActivity;

    private void OnEnable()
    {
        setPanelActivity = new EventManager.EventWrapper((MyEvent myEvent) =>
        {
            // The event parameter must be a boxed MenuState, or the cast throws.
            MenuState sentPanel = (MenuState)myEvent.parameter;
            UpdatePanelActivity(sentPanel);
        });
        EventManager.instance.Listen(EventManager.SET_ACTIVE_PANEL, setPanelActivity);
    }

    void OnDisable()
    {
        EventManager.instance.DestroyListener(EventManager.SET_ACTIVE_PANEL, setPanelActivity);
    }
    void Awake()
    {
        content = transform.GetChild(0).gameObject;
    }

    void Start()
    {
        if (panel == MenuState.LoadGame)
        {
            content.SetActive(true);
        }
        else
        {
            content.SetActive(false);
        }
    }

    void UpdatePanelActivity(MenuState sentPanel)
    {
        // isActive starts false even for the LoadGame panel, so its first matching event only
        // marks it shown. A repeated match for a shown panel changes nothing.
        if (!isActive)
        {
            if (sentPanel == panel)
            {
                content.SetActive(true);
                isActive = true;
            }
            else
            {
                content.SetActive(false);
                isActive = false;
            }
        }
        else
        {
            if (sentPanel != panel)
            {
                content.SetActive(false);
                isActive = false;
            }
        }
    }
}

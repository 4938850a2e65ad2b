using UnityEngine;
using I2.Loc; // Language localization

public class UnlockedIndicator : MonoBehaviour {

    public void Start() {

        // If no statics manager is present
        if (ManagerInstance<StaticsManager>.script == null) {
            // Without the statics manager the screen half-sizes are unavailable, so the marker
            // keeps its prefab position and both children.
            return;
        }

        if (SettingsDaddy.ALL_COSTUMES_AVAILABLE) { // If on full version of game

            // Delete total text
            Destroy(transform.Find("Text").gameObject);

            // Anchors near the bottom-left of the view: 4.5 units right of the left edge, 2.05
            // above the bottom.
            transform.position = new Vector2(
                Camera.main.transform.position.x - ManagerInstance<StaticsManager>.script.halfScreenW + 4.5f,
                -ManagerInstance<StaticsManager>.script.halfScreenH + 2.05f);

        } else { // If on free version of game

            // Destroy free banner
            Destroy(transform.Find("FreeBanner").gameObject);

            int totalItems = ManagerInstance<GiftManager>.script.GetTotalAmountOfItems();

            // The count shown is totalItems minus GetAvailableItems(); with 10 total and 3 available
            // the line reads "7/10".
            string unlockedText = totalItems - ManagerInstance<GiftManager>.script.GetAvailableItems() +
                                       "/" + totalItems + " " +
                                       LocalizationManager.GetTermTranslation("General/Unlocked");

            transform.Find("Text").GetComponent<TextMesh>().text = unlockedText;

            transform.position = new Vector2(
                Camera.main.transform.position.x,
                -ManagerInstance<StaticsManager>.script.halfScreenH + 1.55f);
        }
    }
}

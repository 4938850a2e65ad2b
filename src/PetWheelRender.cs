/*
 * Builds the pets for a daily quest purchase, one per unit of the price's cost amount. Every pet
 * but the last is a frog parented to the rotator, and the last is a bat placed at this transform.
 * Pets at indices at or beyond the found count are tinted as inactive.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetWheelRender : MonoBehaviour
{
    public Transform rotator;
    public DailyQuestPurchase questPurchase;
    public Pet frogPrefab;
    public Pet batPrefab;
    public Color color;
    private List<GameObject> _pets = new List<GameObject>();
    private int _petsFound;

    private void Start()
    {
        if (!questPurchase.BoughtPurchaseToday())
        {
            // Before today's purchase, progress is the current currency amount; after it, every
            // pet counts as found.
            _petsFound = questPurchase.GetCurrentPriceCurrencyAmount();
        }
        else
        {
            _petsFound = questPurchase.GetPrice().GetCostAmount();
        }

        CreatePets();
    }

    private void CreatePets()
    {
        var count = questPurchase.GetPrice().GetCostAmount();
        for (int i = 0; i < count; i++)
        {
            Pet pet;
            if (i < count - 1)
            {
                pet = Instantiate(frogPrefab, rotator.position, Quaternion.identity, rotator);
            }
            else
            {
                pet = Instantiate(batPrefab, transform.position, Quaternion.identity, transform);
                pet.transform.eulerAngles = transform.eulerAngles;
            }

            if (i >= _petsFound)
            {
                pet.SetInactive(color);
            }

            pet.SetSortingOrder(18001);
            pet.SetWheelBehaviour(true);
            _pets.Add(pet.gameObject);
        }
    }

    public void SetPetsActive(bool active, int startIndex)
    {
        // Only pets from startIndex to the end are toggled; the earlier ones keep their state.
        for (int i = startIndex; i < _pets.Count; i++)
        {
            _pets[i].SetActive(active);
        }
    }
}

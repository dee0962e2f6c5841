using UnityEngine;
public class FoodClicked : MonoBehaviour
{
    GameObject thisFood;
    public bool ableToClick;
    public bool clicked;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Unity calls this only when the object has a Collider. A pick is taken once, and clicking is
    /// then blocked until GM re-enables it.
    /// </summary>
    private void OnMouseDown()
    {
        if (ableToClick)
        {
            thisFood = gameObject;
            ableToClick = false;
            clicked = true;

        }
    }

    public GameObject GetFood()
    {
        return thisFood;
    }
}

/*
 * Grants an item by typed ID: clicking the child button parses the child input field as an integer
 * and passes it to the knapsack, ignoring non-numeric input.
 */
using UnityEngine;
using UnityEngine.UI;

public class PassWord : MonoBehaviour {
    InputField inputField;
    Button button;
	// Use this for initialization
	void Start () {
        button = GetComponentInChildren<Button>();
        inputField = GetComponentInChildren<InputField>();
        button.onClick.AddListener(OnButtonClick);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnButtonClick()
    {
        int id;
        if (!int.TryParse(inputField.text, out id))
        {
            return;
        }
        Knapsack.Instance.GetItemByID(id);
    }
}

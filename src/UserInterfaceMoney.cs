/*
 * Shows saved money on this object's Text, rounded to an int. It fills the label in Start and
 * updates it on every MoneyChanged. It unsubscribes in OnDestroy so the static event stops calling
 * a destroyed label.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserInterfaceMoney : MonoBehaviour {

    void Start() {
        UserInterface_MoneyChanged();
        UserInterface.MoneyChanged += new UserInterface.UserInterfaceHandler(UserInterface_MoneyChanged);
    }

    private void UserInterface_MoneyChanged() {
        GetComponent<Text>().text = System.Convert.ToInt32(UserInterface.Money).ToString();
    }

    void OnDestroy() {
        UserInterface.MoneyChanged -= UserInterface_MoneyChanged;
    }

}

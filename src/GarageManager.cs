/*
 * Drives the garage screen. Index cycles through CarManager's cars, and CreateCar respawns the
 * selected car's garage model and refreshes its name, stat bars, price, money and lock state.
 * Buying a car or a speed or drift upgrade goes through CarManager; a failed buy plays a
 * one-second "nomoney" animation on the money label. Which Text child of PanelBuy is disabled
 * records which upgrade the panel was opened for. NextStage stores the chosen index in CarManager
 * and loads the given scene.
 */
using UnityEngine;
using UnityEngine.UI;



public class GarageManager : MonoBehaviour {
    public int Index = 0;
    public GameObject CarObject;
    public GameObject position;
    public Text CarNameText;
    public Text Money;
    public Slider SpeedBar, DriftBar;
    public Image LockImage;
    public Button BuyButton,Select;

    public Image PriceImage;
    public Text CarPrice;

    public Button BuyExtraDrift, BuyExtraSpeed;
    public GameObject PanelBuy;

    public void Back()
    {
        ManagerBase<GameManager>.Instance.LoadLevel("Menu");
    }

    /// <summary>
    /// Runs one second after NoMoney and clears the animation flag.
    /// </summary>
    void InvokedTime() {
        Money.GetComponent<Animator>().SetBool("nomoney", false);
    }




    /// <summary>
    /// Disabling child 0 marks the panel as the drift upgrade; BuyExtra reads this mark.
    /// </summary>
    public void ExtraDriftOpen() {
        ClosePanel();
        PanelBuy.SetActive(true);
        PanelBuy.transform.GetChild(0).GetComponent<Text>().enabled = false;
        GameObject.Find("PriceToExtra").GetComponent<Text>().text = ManagerBase<CarManager>.Instance.CurrentPack.ExtraDriftPrice.ToString();

    }

    public void ExtraSpeedOpen() {
        ClosePanel();
        PanelBuy.SetActive(true);
        PanelBuy.transform.GetChild(1).GetComponent<Text>().enabled = false;
        GameObject.Find("PriceToExtra").GetComponent<Text>().text = ManagerBase<CarManager>.Instance.CurrentPack.ExtraSpeedPrice.ToString();
    }

    public void ClosePanel() {
        PanelBuy.transform.GetChild(0).GetComponent<Text>().enabled = true;
        PanelBuy.transform.GetChild(1).GetComponent<Text>().enabled = true;
        PanelBuy.SetActive(false);
    }

    public void BuyExtra() {
        // Child 0 still enabled means ExtraSpeedOpen disabled child 1, so the speed upgrade is
        // bought; otherwise the drift upgrade is. In both cases the panel closes, and a successful
        // buy redraws the bars through CreateCar.
        if(PanelBuy.transform.GetChild(0).GetComponent<Text>().enabled) {
            if (CarManager.BuyExtra(ManagerBase<CarManager>.Instance.Get(Index),ExtraType.SpeedType)){
                CreateCar();
                ClosePanel();
            } else {
                NoMoney();
                ClosePanel();
            }
        } else {
            if (CarManager.BuyExtra(ManagerBase<CarManager>.Instance.Get(Index), ExtraType.DriftType)){
                CreateCar();
                ClosePanel();
            } else {
                NoMoney();
                ClosePanel();
            }
        }       
    }



    public void NextStage(string stage) {
        ManagerBase<CarManager>.Instance.ActiveIndex = Index;
        ManagerBase<GameManager>.Instance.LoadLevel(stage);
    }

    void Start() {
        PanelBuy.SetActive(false);
        // Replaces the inspector value with a scene lookup, so an active object named CarName must
        // exist.
        CarNameText = GameObject.Find("CarName").GetComponent<Text>();
        CreateCar();
        BuyButton.onClick.AddListener(() => {
            // A successful purchase redraws the car in its unlocked state.
            if (CarManager.Buy(ManagerBase<CarManager>.Instance.Get(Index))) {
                CreateCar();
            } else {
                NoMoney();
            }
        });
        
    } 

    public void NoMoney() {
        Money.GetComponent<Animator>().SetBool("nomoney", true);
        Invoke("InvokedTime", 1);
    }

    public void Next() {
        // Wraps at the end; with 4 cars, Index 3 goes to 0, and Previous from 0 goes to 3.
        if(Index < ManagerBase<CarManager>.Instance.CarCount - 1) {
            Index ++;
        } else {
            Index = 0;
        }
        CreateCar();
    }

    public void Previous() {
         if(Index > 0) {
            Index --;
        } else {
            Index =  ManagerBase<CarManager>.Instance.CarCount - 1;
        }      
        CreateCar();
    }


    public void CreateCar() {

        // Destroys the previous model so only one car is shown.
        if (CarObject != null)
        {
            GameObject.Destroy(CarObject);
        }
            CarObject = Instantiate(ManagerBase<CarManager>.Instance.Get(Index).GaragePrefab,Vector3.zero,Quaternion.identity) as GameObject;
            // Instantiate is given zero and identity, so the prefab's own position, rotation and
            // scale are copied on afterwards.
            CarObject.transform.position = ManagerBase<CarManager>.Instance.Get(Index).GaragePrefab.transform.position;
            CarObject.transform.rotation = ManagerBase<CarManager>.Instance.Get(Index).GaragePrefab.transform.rotation;
            CarObject.transform.localScale = ManagerBase<CarManager>.Instance.Get(Index).GaragePrefab.transform.localScale;
            CarNameText.text = ManagerBase<CarManager>.Instance.Get(Index).Name;
            // Each bar shows base plus bought extra; Drift 0.4 plus DriftExtra 0.2 gives 0.6.
            DriftBar.value = ManagerBase<CarManager>.Instance.Get(Index).Drift + ManagerBase<CarManager>.Instance.Get(Index).DriftExtra; 
            SpeedBar.value = ManagerBase<CarManager>.Instance.Get(Index).Speed + ManagerBase<CarManager>.Instance.Get(Index).SpeedExtra;
            CarPrice.text = ManagerBase<CarManager>.Instance.Get(Index).Price.ToString();
            // Money is cast to int, so the fraction is dropped: 999.9 shows as 999.
            Money.text = ((int)UserInterface.Money).ToString();
            // The car at index 0 counts as owned without a purchase. Owned cars get the upgrade
            // buttons and an enabled Select; locked cars show the price, the lock and Buy.
            if(Index == 0 || CarManager.IsBuyed(ManagerBase<CarManager>.Instance.Get(Index))) {
            BuyExtraSpeed.gameObject.SetActive(true);
            BuyExtraDrift.gameObject.SetActive(true);
			CarPrice.enabled = false;
			LockImage.enabled = false;
			BuyButton.gameObject.SetActive(false);
			Select.enabled = true;
			PriceImage.enabled = false; 
        } else {
            BuyExtraSpeed.gameObject.SetActive(false);
            BuyExtraDrift.gameObject.SetActive(false);
			Select.enabled = false;
			CarPrice.enabled = true;
			LockImage.enabled = true;
			BuyButton.gameObject.SetActive(true);
			PriceImage.enabled = true;
		}
    }



}

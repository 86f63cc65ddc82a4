/*
 * Three UI button handlers each flip a bool and apply it: SetActive turns an effects object and a
 * bump object on or off, and enabled does the same for a Light.
 */
using UnityEngine;

public class Testing : MonoBehaviour {

    //**********************************************
    //Toggles
    public bool EFXToggle;
    public bool LightToggle;
    public bool BumpToggle;

    //**********************************************
    //GameObjects & Components
    public GameObject EFXObj;
    public Light OurLight;
    public GameObject BumpObj;
    //**********************************************

    void Start()
    {
        //nothing here
    }

    void Update()
    {
        //nothing here
    }
    //********************************************************
    //EFXToggle
    public void EFxToggleButton()
    {
        // Each press inverts the flag first and then applies it, so the flag always matches the
        // state just set. The first press gives the opposite of the Inspector value, and EFXObj
        // must be assigned.
        EFXToggle = !EFXToggle;
        if (EFXToggle == true)
        {
            EFXObj.SetActive(true);
        }
        else
        {
            EFXObj.SetActive(false);
        }
    }
    //*******************************************************
    //LightToggle
    public void LightToggleButton()
    {
        LightToggle = !LightToggle;
        if (LightToggle == true)
        {
            OurLight.enabled = true;
        }
        else
        {
            OurLight.enabled = false;
        }
    }

    //******************************************************
    //BumpToggle
    public void BumpToggleButton()
    {
        BumpToggle = !BumpToggle;
        if (BumpToggle == true)
        {
            BumpObj.SetActive(true);
        }
        else
        {
            BumpObj.SetActive(false);
        }

    }
}

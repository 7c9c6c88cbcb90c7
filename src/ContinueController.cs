using UnityEngine;
using System;

public class ContinueController : MonoBehaviour
{
    public event Action NumContinuesChanged;

    private int m_numContinues = INITIAL_CONTINUES;
    private int m_numContinueTrysSinceLastAddition = 0;

    private readonly string CONTINUES_KEY = "NUM_CONTINUES";

    private const int INITIAL_CONTINUES = 3;
    public const int INITIAL_DEMO_CONTINUES = 5;
    public const int TRYS_PER_CONTINUE_ADDITION = 3;
    public int NumContinues
    {
        get { return m_numContinues; }
        set
        {
            SetContinues(value);
        }
    }

    protected void Awake()
    {
        m_numContinues = PlayerPrefs.GetInt(CONTINUES_KEY, INITIAL_CONTINUES);

        AlvivikBilling.PurchaseStateChanged += HandlePurchaseStateChange;
    }

    public void UseContinue()
    {
        SetContinues(m_numContinues - 1);
    }

    private void SetContinues(int numContinues)
    {
        m_numContinues = numContinues;
        PlayerPrefs.SetInt(CONTINUES_KEY, numContinues);

        if (NumContinuesChanged != null)
        {
            NumContinuesChanged();
        }
    }

    private void HandlePurchaseStateChange(string id, BillingController.PURCHASE_STATE previousPurchaseState, BillingController.PURCHASE_STATE purchaseState)
    {
        if (purchaseState == BillingController.PURCHASE_STATE.PURCHASED)
        {
            int numContinues = 0;
            switch (id)
            {
                case "com.alvivik.alvivik.5continues":
                    numContinues = 5;
                    break;
                case "com.alvivik.alvivik.20continues":
                    numContinues = 20;
                    break;
                case "com.alvivik.alvivik.100continues":
                    numContinues = 100;
                    break;
                case "com.alvivik.alvivik.1000continues":
                    numContinues = 1000;
                    break;
            }

            if(numContinues > 0)
            {
                SetContinues(m_numContinues + numContinues);
            }
        }
    }

    public void TryIncreaseContinues()
    {
#if !DEMO
        m_numContinueTrysSinceLastAddition++;

        if (m_numContinueTrysSinceLastAddition == TRYS_PER_CONTINUE_ADDITION)
        {
            SetContinues(m_numContinues + 1);
            m_numContinueTrysSinceLastAddition = 0;
        }
#endif
    }
}

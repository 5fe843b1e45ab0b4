/*
 * Holds the game's shared state as public fields on one instance, which Instance creates on first
 * access. Components read and write these fields directly to pass progress between steps. Every
 * field starts at its type's default except TimeObject, which starts at 60.
 */
using UnityEngine;

public class GameManager
{

    private static GameManager instance;

    public bool Press_F1;
    public bool Press_F2;
    public bool Amount_Check;
    public bool Enter_amount;
    public bool Enter_amount2;

    public bool Calculate_Total;
    public bool Call_Next;
    public bool Put_in_Counter;
    public int Count_Press;
    public int PressPlus;
    public bool Press_Val;
    public int Shop_Val;
    public int Returned_Amount;
    public int Count_Order;
    public int Total_Amount;
    public int Val1;
    public int Val2;
    public int Val3;
    public int Cash_Received;
    public int PressEqual;
    public int Val1_assign;
    public int Val2_assign;
    public int Obj_val;
    public float Remaining_Time;
    public bool Stop_Time;
    /// <summary>
    /// Start position of the object most recently pressed, written on press and read on release.
    /// </summary>
    public Vector3 Old_Pos;
    public bool Click_Level;
    public int Check_Level;
    public int Returned_Amount2;
    public bool Customer_Bill;

    public bool Showads; 
    public bool IsAdReady;
    public float TimeObject = 60;

    private GameManager() { }

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }

            return instance;
        }
    }
}

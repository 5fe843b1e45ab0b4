/*
 * Lets an object with a collider be dragged with the mouse, and on every drag frame checks whether
 * it has entered a drop zone chosen by its tag or name. OnMouseDown records the grab offset and
 * stores the start position in the shared GameManager.Old_Pos. OnMouseDrag moves the object and
 * runs the zone tests, and OnMouseUp tweens the object back to Old_Pos. Shop items go into the
 * bag, banknotes add to Total_Amount and vanish, change coins reduce the owed Val1_assign, and the
 * Voucher is handed to Boy. Flags on GameManager open or close each zone, so the steps must happen
 * in game order.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{

    private Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the object and the cursor at press time. Adding it on each drag
    /// frame keeps the grab point under the cursor. For example, an object at x 3 grabbed with the
    /// cursor at x 2.5 gives an offset of 0.5, so moving the cursor to x 4 places the object at x
    /// 4.5.
    /// </summary>
    private Vector3 offset;

    /// <summary>
    /// Each event is raised only if something has subscribed. ActionDownEvent runs before Old_Pos
    /// is recorded, ActionMoveEvent runs on every drag frame before the zone tests, and
    /// ActionUpEvent runs before the spring-back tween starts.
    /// </summary>
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    void OnMouseDown()
    {
        // Converts the current mouse position to world space and keeps its difference from the
        // object's position, which every later OnMouseDrag frame reuses.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // The cursor stays hidden until OnMouseUp, or until a drop below destroys this component
        // or the whole object.
        Cursor.visible = false;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
        // Old_Pos is one shared slot, so pressing another draggable overwrites it. OnMouseUp
        // returns the released object to the most recently pressed start point.
        GameManager.Instance.Old_Pos = transform.position;
    }

    void OnMouseDrag()
    {
        Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;

        // The position is applied before the zone tests, so the tests see where the cursor has
        // just taken the object. A drop therefore fires the moment the object enters a zone,
        // without waiting for release.
        transform.position = currentPosition;
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
        // Bag zone for shop items: strictly inside x 1.97 to 4.37 and y -1.41 to 0.48.
        if (gameObject.transform.tag == "Items")
        {
            if (gameObject.transform.position.x > 1.97f)
            {
                if (gameObject.transform.position.x < 4.37f)
                {
                    if (gameObject.transform.position.y > -1.41f)
                    {
                        if (gameObject.transform.position.y < 0.48f)
                        {
                            // An item is accepted only while Amount_Check is false. Setting it to
                            // true below closes this zone until other code clears it.
                            if (GameManager.Instance.Amount_Check == false)
                            {
                                GameObject.Find("Particle_2").GetComponent<ParticleSystem>().Play();
                                GameObject.Find("Particle_Sound").GetComponent<AudioSource>().Play();
                                // The item is snapped above the bag, then drops in over 0.5 s
                                // while shrinking to zero. The bag's own tween waits 0.6 s, so it
                                // starts after the item has vanished.
                                gameObject.transform.position = new Vector2(3.373741f, 0.9459946f);

                                iTween.MoveTo(gameObject, iTween.Hash("x", 3.267926f, "y", -1.273263f, "time", 0.5f, "easetype", iTween.EaseType.easeInBounce));
                                iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.5, "easetype", iTween.EaseType.easeInOutSine));
                                iTween.MoveTo(GameObject.Find("Bag"), iTween.Hash("x", 7.267926f, "y", -1.0032f, "time", 0.5f, "delay", 0.6f, "easetype", iTween.EaseType.easeInBounce));

                                gameObject.GetComponent<Renderer>().sortingOrder = 6;
                                // Removing Drag stops further drag frames from re-entering this
                                // drop logic while the item tweens into the bag. OnMouseUp then
                                // never runs, so the cursor is shown again here.
                                Destroy(gameObject.GetComponent<Drag>());
                                Cursor.visible = true;
                                iTween.MoveTo(GameObject.Find("Indicator"), iTween.Hash("x", -8.2377f, "y", -2.077f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                                GameManager.Instance.Amount_Check = true;
                                GameManager.Instance.Click_Level = false;
                                // Count_Order goes up by one for each accepted item.
                                GameManager.Instance.Count_Order = GameManager.Instance.Count_Order + 1;
                            }
                        }
                    }
                }
            }
        }
        // Banknote zone, matched by the tags 5, 10, 50 and 100: strictly inside x 1.78 to 4.19 and
        // y -1.8 to -0.38.
        if (gameObject.transform.tag == "5" || gameObject.transform.tag == "10" || gameObject.transform.tag == "50" || gameObject.transform.tag == "100")
        {
            if (gameObject.transform.position.x > 1.78f)
            {
                if (gameObject.transform.position.x < 4.19f)
                {
                    if (gameObject.transform.position.y > -1.8f)
                    {
                        if (gameObject.transform.position.y < -0.38f)
                        {
                            // Nothing here sets Calculate_Total, so while it stays false every
                            // note dropped in the zone adds to the total.
                            if (GameManager.Instance.Calculate_Total == false)
                            {
                                // Each tag adds its own face value and springs the note to its own
                                // spot. The tags are exclusive, so exactly one branch runs. For
                                // example, a Total_Amount of 40 plus a note tagged 50 gives 90.
                                if (gameObject.transform.tag == "5")
                                {
                                    GameManager.Instance.Total_Amount = GameManager.Instance.Total_Amount + 5;
                                    iTween.MoveTo(gameObject, iTween.Hash("x", 2.639285f, "y", -0.7767872f, "time", 0.5f, "easetype", iTween.EaseType.spring));
                                }
                                if (gameObject.transform.tag == "10")
                                {
                                    GameManager.Instance.Total_Amount = GameManager.Instance.Total_Amount + 10;
                                    iTween.MoveTo(gameObject, iTween.Hash("x", 3.549559f, "y", -1.574361f, "time", 0.5f, "easetype", iTween.EaseType.spring));
                                }
                                if (gameObject.transform.tag == "50")
                                {
                                    GameManager.Instance.Total_Amount = GameManager.Instance.Total_Amount + 50;
                                    iTween.MoveTo(gameObject, iTween.Hash("x", 3.497543f, "y", -1.188841f, "time", 0.5f, "easetype", iTween.EaseType.spring));
                                }
                                if (gameObject.transform.tag == "100")
                                {
                                    GameManager.Instance.Total_Amount = GameManager.Instance.Total_Amount + 100;
                                    iTween.MoveTo(gameObject, iTween.Hash("x", 3.47587f, "y", -0.8290658f, "time", 0.5f, "easetype", iTween.EaseType.spring));
                                }
                                // This is compared after the addition, so it fires on the note
                                // that brings the total exactly to Cash_Received. With 150
                                // received, dropping 100 and then 50 triggers it on the second
                                // note. A total that passes Cash_Received without ever equalling
                                // it does not trigger it.
                                if (GameManager.Instance.Cash_Received == GameManager.Instance.Total_Amount)
                                {
                                    GameObject.Find("Text1").GetComponent<tk2dSprite>().SetSprite("return-balance");
                                    iTween.MoveTo(GameObject.Find("Indicator2"), iTween.Hash("x", 6.2377f, "time", 0.8f, "easetype", iTween.EaseType.linear));
                                    GameObject.Find("Indicator4").GetComponent<Renderer>().sortingOrder = 20;
                                    GameObject.Find("Indicator4").transform.position = new Vector2(2.5323f, -1.5477f);
                                    // Indicator4 starts a looping move here. It is sent toward x
                                    // 8.90 once all change has been given.
                                    iTween.MoveTo(GameObject.Find("Indicator4"), iTween.Hash("x", 1.8994f, "y", 0.6543f, "time", 0.7f, "easetype", iTween.EaseType.linear, "looptype", "loop"));

                                    // Clearing Put_in_Counter opens the change-coin drop zone
                                    // below.
                                    GameManager.Instance.Put_in_Counter = false;
                                }
                                // Destroy takes effect at frame end, so the sound and the tween
                                // started above still run this frame. OnMouseUp never runs for a
                                // destroyed note, so the cursor is shown again here.
                                Cursor.visible = true;
                                Destroy(gameObject);
                                GameObject.Find("Cash_Sound").GetComponent<AudioSource>().Play();
                            }
                        }
                    }
                }
            }
        }

        // Change zone for the coin tags and for the object named Voucher: strictly inside x 1.20
        // to 2.52 and y 0.51 to 1.56.
        if (gameObject.transform.tag == "5rupee" || gameObject.transform.tag == "10rupee" || gameObject.transform.tag == "50rupee" || gameObject.transform.tag == "01rupee" || gameObject.transform.tag == "02rupee" || gameObject.transform.name == "Voucher")
        {
            if (gameObject.transform.position.x > 1.20f)
            {
                if (gameObject.transform.position.x < 2.52f)
                {
                    if (gameObject.transform.position.y > 0.51f)
                    {
                        if (gameObject.transform.position.y < 1.56f)
                        {
                            // Put_in_Counter must have been cleared by the banknote step before
                            // any change is accepted.
                            if (GameManager.Instance.Put_in_Counter == false)
                            {
                                // Each coin tag sets Returned_Amount to its value for this drop;
                                // it does not add to it.
                                if (gameObject.transform.tag == "5rupee")
                                {
                                    GameManager.Instance.Returned_Amount = 5;

                                }

                                if (gameObject.transform.tag == "10rupee")
                                {
                                    GameManager.Instance.Returned_Amount = 10;
                                }
                                if (gameObject.transform.tag == "50rupee")
                                {
                                    GameManager.Instance.Returned_Amount = 50;
                                }
                                if (gameObject.transform.tag == "01rupee")
                                {
                                    GameManager.Instance.Returned_Amount = 1;
                                }
                                if (gameObject.transform.tag == "02rupee")
                                {
                                    GameManager.Instance.Returned_Amount = 2;
                                }
                                // A coin larger than the change still owed is refused: it keeps
                                // its Drag and springs back on release, and no cash sound plays.
                                // For example, with 3 owed a 5 coin is rejected while a 2 coin
                                // leaves 1.
                                if (GameManager.Instance.Returned_Amount <= GameManager.Instance.Val1_assign)
                                {
                                    // Val1_assign holds the change still owed. Because of the
                                    // check above, it only decreases here and never drops below
                                    // zero.
                                    GameManager.Instance.Val1_assign = GameManager.Instance.Val1_assign - GameManager.Instance.Returned_Amount;
                                    // Parenting to Boy makes the coin follow that object from now
                                    // on.
                                    gameObject.transform.parent = GameObject.Find("Boy").transform;
                                    // Returned_Amount2 accumulates the change given across drops.
                                    // For example, a 2 coin and then a 1 coin shows "Cash Returned
                                    // = 3".
                                    GameManager.Instance.Returned_Amount2 = GameManager.Instance.Returned_Amount2 + GameManager.Instance.Returned_Amount;
                                    // Only the first of these scene objects found gets the updated
                                    // label. Each branch reads a Scene6 component from that
                                    // object, raises its Cash_Returned text in draw order and
                                    // rewrites it.
                                    if (GameObject.Find("Scene6"))
                                    {
                                        GameObject.Find("Scene6").GetComponent<Scene6>().Cash_Returned.GetComponent<Renderer>().sortingOrder = 15;
                                        GameObject.Find("Scene6").GetComponent<Scene6>().Cash_Returned.text = "Cash Returned = " + GameManager.Instance.Returned_Amount2;
                                    }
                                    else if (GameObject.Find("Scene9"))
                                    {
                                        GameObject.Find("Scene9").GetComponent<Scene6>().Cash_Returned.GetComponent<Renderer>().sortingOrder = 15;
                                        GameObject.Find("Scene9").GetComponent<Scene6>().Cash_Returned.text = "Cash Returned = " + GameManager.Instance.Returned_Amount2;
                                    }
                                    else if (GameObject.Find("Scene5"))
                                    {
                                        GameObject.Find("Scene5").GetComponent<Scene6>().Cash_Returned.GetComponent<Renderer>().sortingOrder = 15;
                                        GameObject.Find("Scene5").GetComponent<Scene6>().Cash_Returned.text = "Cash Returned = " + GameManager.Instance.Returned_Amount2;
                                    }
                                    else if (GameObject.Find("Scene11"))
                                    {
                                        GameObject.Find("Scene11").GetComponent<Scene6>().Cash_Returned.GetComponent<Renderer>().sortingOrder = 15;
                                        GameObject.Find("Scene11").GetComponent<Scene6>().Cash_Returned.text = "Cash Returned = " + GameManager.Instance.Returned_Amount2;
                                    }
                                    else if (GameObject.Find("Scene12"))
                                    {
                                        GameObject.Find("Scene12").GetComponent<Scene6>().Cash_Returned.GetComponent<Renderer>().sortingOrder = 15;
                                        GameObject.Find("Scene12").GetComponent<Scene6>().Cash_Returned.text = "Cash Returned = " + GameManager.Instance.Returned_Amount2;
                                    }

                                    // The accepted coin keeps its place: with Drag removed,
                                    // OnMouseUp no longer runs for it, so it is not sprung back.
                                    Destroy(gameObject.GetComponent<Drag>());
                                    Cursor.visible = true;
                                    iTween.MoveTo(gameObject, iTween.Hash("x", 1.810494f, "y", 1.185447f, "time", 0.5f, "easetype", iTween.EaseType.spring));
                                    gameObject.GetComponent<Renderer>().sortingOrder = 3;
                                    // Once the owed change reaches exactly zero, the receipt step
                                    // begins. The prompt changes, the Voucher is scaled to 0.3,
                                    // Indicator5 starts looping and Indicator4 moves off.
                                    if (GameManager.Instance.Val1_assign == 0)
                                    {
                                        GameObject.Find("Text1").GetComponent<tk2dSprite>().SetSprite("place-receipt");
                                        iTween.ScaleTo(GameObject.Find("Voucher"), iTween.Hash("scale", new Vector3(0.3f, 0.3f, 0), "time", 0.3f, "easetype", iTween.EaseType.linear));

                                        GameObject.Find("Indicator5").GetComponent<Renderer>().sortingOrder = 15;
                                        iTween.MoveTo(GameObject.Find("Indicator5"), iTween.Hash("x", 2.82, "y", -0.1516f, "time", 0.6f, "easetype", iTween.EaseType.linear, "looptype", "loop"));

                                        GameObject.Find("Indicator4").GetComponent<Renderer>().sortingOrder = 20;
                                        iTween.MoveTo(GameObject.Find("Indicator4"), iTween.Hash("x", 8.8994f, "time", 0.7f, "easetype", iTween.EaseType.linear));


                                        GameManager.Instance.Call_Next = false;
                                        // Scenes containing Scene6 or Scene9 play Thank_Sound; all
                                        // others play Thank_Sound2.
                                        if (GameObject.Find("Scene6") || GameObject.Find("Scene9"))
                                        {
                                            GameObject.Find("Thank_Sound").GetComponent<AudioSource>().Play();
                                        }
                                        else
                                        {
                                            GameObject.Find("Thank_Sound2").GetComponent<AudioSource>().Play();
                                        }
                                    }
                                    // The cash sound plays only for an accepted coin; a refused
                                    // coin returns silently on release.
                                    GameObject.Find("Cash_Sound").GetComponent<AudioSource>().Play();
                                }
                            }
                        }
                    }
                }
            }
        }


        // Receipt zone for the Voucher, checked on every drag frame with no flag gate: strictly
        // inside x 1.41 to 2.70 and y 0.10 to 1.56. The Voucher also passes the name test of the
        // change zone above, so both blocks are evaluated for it on each frame.
        if (gameObject.transform.name == "Voucher")
        {
            if (gameObject.transform.position.x > 1.41f)
            {
                if (gameObject.transform.position.x < 2.70f)
                {
                    if (gameObject.transform.position.y > 0.10f)
                    {
                        if (gameObject.transform.position.y < 1.56f)
                        {
                            // The Voucher is handed to Boy and stays there. With Drag removed,
                            // later frames and OnMouseUp no longer move it.
                            gameObject.transform.parent = GameObject.Find("Boy").transform;
                            Destroy(gameObject.GetComponent<Drag>());
                            Cursor.visible = true;
                            gameObject.GetComponent<Renderer>().sortingOrder = 3;
                            iTween.MoveTo(gameObject, iTween.Hash("x", 2.06f, "y", 0.27f, "time", 0.5f, "easetype", iTween.EaseType.spring));

                            iTween.MoveTo(GameObject.Find("Indicator5"), iTween.Hash("x", 7.82, "y", -0.1516f, "time", 0.6f, "easetype", iTween.EaseType.linear));
                            // Customer_Bill is cleared as soon as the Voucher lands in the zone.
                            GameManager.Instance.Customer_Bill = false;
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Runs only for objects that still have this component at release, such as items released
    /// outside a zone or refused coins. It shows the cursor again and tweens the object back to
    /// Old_Pos.
    /// </summary>
    void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        // Only x and y are tweened, so the object's z is left unchanged. The spring ease
        // overshoots before it settles.
        iTween.MoveTo(gameObject, iTween.Hash("x", GameManager.Instance.Old_Pos.x, "y", GameManager.Instance.Old_Pos.y, "time", 0.6f, "easetype", iTween.EaseType.spring));
    }
}

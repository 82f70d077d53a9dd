/*
 * Shows PlayerHealth.Coins with three digit objects by swapping their textures among ten loaded
 * from Resources. first shows the last character (ones), second the tens and third the hundreds.
 * Unused higher digits are set to the zero texture. Update rebuilds the display from the coin
 * count every frame. A count with more than three characters matches no branch, and a character
 * with no case, such as a minus sign, matches no case; either way the affected textures keep their
 * previous value.
 */
using UnityEngine;

public class gui_money : MonoBehaviour
{

    int money;
    public string moneystring;
    char[] moneys;


    private GameObject first;
    private GameObject second;
    private GameObject third;

    private Texture2D one;
    private Texture2D two;
    private Texture2D three;
    private Texture2D four;
    private Texture2D five;
    private Texture2D six;
    private Texture2D seven;
    private Texture2D eight;
    private Texture2D nine;
    private Texture2D zero;

    // Use this for initialization
    void Start()
    {
        // Start fills these once, but Update recomputes them every frame, so the display never
        // uses these first values.
        money = PlayerHealth.Coins;
        moneystring = money.ToString();
        moneys = moneystring.ToCharArray();

        // The children are found by name, so the prefab must contain Object001 to Object003.
        first = transform.Find("Object003").gameObject;
        second = transform.Find("Object002").gameObject;
        third = transform.Find("Object001").gameObject;

        // Resources.Load returns null when no asset has this name, and the as cast also yields
        // null for a non-texture.
        one = Resources.Load("gui_money_1_uvw") as Texture2D;
        two = Resources.Load("gui_money_2_uvw") as Texture2D;
        three = Resources.Load("gui_money_3_uvw") as Texture2D;
        four = Resources.Load("gui_money_4_uvw") as Texture2D;
        five = Resources.Load("gui_money_5_uvw") as Texture2D;
        six = Resources.Load("gui_money_6_uvw") as Texture2D;
        seven = Resources.Load("gui_money_7_uvw") as Texture2D;
        eight = Resources.Load("gui_money_8_uvw") as Texture2D;
        nine = Resources.Load("gui_money_9_uvw") as Texture2D;
        zero = Resources.Load("gui_money_0_uvw") as Texture2D;
    }

    // Update is called once per frame
    void Update()
    {
        // The count is read again every frame, so purchases and pickups show up at once.
        money = PlayerHealth.Coins;
        moneystring = money.ToString();
        moneys = moneystring.ToCharArray();

        // With one digit, for example 7, first shows seven and the two higher digits show zero,
        // giving 007.
        if (moneystring.Length == 1)
        {
            // The char switch maps each character to the matching texture field.
            switch (moneys[0])
            {
                case '1':
                    first.renderer.material.mainTexture = one;
                    break;
                case '2':
                    first.renderer.material.mainTexture = two;
                    break;
                case '3':
                    first.renderer.material.mainTexture = three;
                    break;
                case '4':
                    first.renderer.material.mainTexture = four;
                    break;
                case '5':
                    first.renderer.material.mainTexture = five;
                    break;
                case '6':
                    first.renderer.material.mainTexture = six;
                    break;
                case '7':
                    first.renderer.material.mainTexture = seven;
                    break;
                case '8':
                    first.renderer.material.mainTexture = eight;
                    break;
                case '9':
                    first.renderer.material.mainTexture = nine;
                    break;
                case '0':
                    first.renderer.material.mainTexture = zero;
                    break;

            }
            // The higher digits must be reset here; otherwise a drop from 12 to 7 would keep
            // showing the old 1 in the tens place.
            second.renderer.material.mainTexture = zero;
            third.renderer.material.mainTexture = zero;

        }

        else if (moneystring.Length == 2)
        {
            // With two digits, the first character is the tens; for example, 42 puts four on
            // second.
            switch (moneys[0])
            {
                case '1':
                    second.renderer.material.mainTexture = one;
                    break;
                case '2':
                    second.renderer.material.mainTexture = two;
                    break;
                case '3':
                    second.renderer.material.mainTexture = three;
                    break;
                case '4':
                    second.renderer.material.mainTexture = four;
                    break;
                case '5':
                    second.renderer.material.mainTexture = five;
                    break;
                case '6':
                    second.renderer.material.mainTexture = six;
                    break;
                case '7':
                    second.renderer.material.mainTexture = seven;
                    break;
                case '8':
                    second.renderer.material.mainTexture = eight;
                    break;
                case '9':
                    second.renderer.material.mainTexture = nine;
                    break;
                case '0':
                    second.renderer.material.mainTexture = zero;
                    break;


            }
            // The second character is the ones; for 42, first shows two.
            switch (moneys[1])
            {
                case '1':
                    first.renderer.material.mainTexture = one;
                    break;
                case '2':
                    first.renderer.material.mainTexture = two;
                    break;
                case '3':
                    first.renderer.material.mainTexture = three;
                    break;
                case '4':
                    first.renderer.material.mainTexture = four;
                    break;
                case '5':
                    first.renderer.material.mainTexture = five;
                    break;
                case '6':
                    first.renderer.material.mainTexture = six;
                    break;
                case '7':
                    first.renderer.material.mainTexture = seven;
                    break;
                case '8':
                    first.renderer.material.mainTexture = eight;
                    break;
                case '9':
                    first.renderer.material.mainTexture = nine;
                    break;
                case '0':
                    first.renderer.material.mainTexture = zero;
                    break;

            }
            // The hundreds digit is cleared so that a drop from 105 to 42 does not keep the 1.
            third.renderer.material.mainTexture = zero;
        }

        else if (moneystring.Length == 3)
        {
            // With three digits, the first character is the hundreds; for example, 305 puts three
            // on third.
            switch (moneys[0])
            {
                case '1':
                    third.renderer.material.mainTexture = one;
                    break;
                case '2':
                    third.renderer.material.mainTexture = two;
                    break;
                case '3':
                    third.renderer.material.mainTexture = three;
                    break;
                case '4':
                    third.renderer.material.mainTexture = four;
                    break;
                case '5':
                    third.renderer.material.mainTexture = five;
                    break;
                case '6':
                    third.renderer.material.mainTexture = six;
                    break;
                case '7':
                    third.renderer.material.mainTexture = seven;
                    break;
                case '8':
                    third.renderer.material.mainTexture = eight;
                    break;
                case '9':
                    third.renderer.material.mainTexture = nine;
                    break;
                case '0':
                    third.renderer.material.mainTexture = zero;
                    break;


            }
            // The middle character is the tens; for 305, second shows zero.
            switch (moneys[1])
            {
                case '1':
                    second.renderer.material.mainTexture = one;
                    break;
                case '2':
                    second.renderer.material.mainTexture = two;
                    break;
                case '3':
                    second.renderer.material.mainTexture = three;
                    break;
                case '4':
                    second.renderer.material.mainTexture = four;
                    break;
                case '5':
                    second.renderer.material.mainTexture = five;
                    break;
                case '6':
                    second.renderer.material.mainTexture = six;
                    break;
                case '7':
                    second.renderer.material.mainTexture = seven;
                    break;
                case '8':
                    second.renderer.material.mainTexture = eight;
                    break;
                case '9':
                    second.renderer.material.mainTexture = nine;
                    break;
                case '0':
                    second.renderer.material.mainTexture = zero;
                    break;

            }
            // The last character is the ones; for 305, first shows five.
            switch (moneys[2])
            {
                case '1':
                    first.renderer.material.mainTexture = one;
                    break;
                case '2':
                    first.renderer.material.mainTexture = two;
                    break;
                case '3':
                    first.renderer.material.mainTexture = three;
                    break;
                case '4':
                    first.renderer.material.mainTexture = four;
                    break;
                case '5':
                    first.renderer.material.mainTexture = five;
                    break;
                case '6':
                    first.renderer.material.mainTexture = six;
                    break;
                case '7':
                    first.renderer.material.mainTexture = seven;
                    break;
                case '8':
                    first.renderer.material.mainTexture = eight;
                    break;
                case '9':
                    first.renderer.material.mainTexture = nine;
                    break;
                case '0':
                    first.renderer.material.mainTexture = zero;
                    break;

            }
        }
    }
}

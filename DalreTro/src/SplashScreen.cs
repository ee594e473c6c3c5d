/*
 * Shows one line from a rotating set of 41 quotes each time the splash screen is enabled. The
 * position in the rotation is a counter stored in PlayerPrefs, so it survives restarts. OnEnable
 * calls SetTagLines, which reads the counter, writes the matching quote upper-cased into tagLine
 * and advances the counter, wrapping after the last quote. showUI and hideUI only toggle the
 * object, and showUI brings it to the front. Each showUI on an inactive screen fires OnEnable and
 * so advances the rotation; updateUI ignores its argument.
 */
using UnityEngine;
using UnityEngine.UI;
using DalreTro.UI;
using Facebook.Unity;

public class SplashScreen : MonoBehaviour, UIComponent {

    public const string ID = "splash_screen";
    /// <summary>
    /// PlayerPrefs key of the rotation counter, which holds the number of the quote to show next
    /// and reads as 1 when nothing is stored.
    /// </summary>
    public const string key = "tag";

    public Text tagLine;

    /// <summary>
    /// Runs on every enable, not only the first, so deactivating and reactivating the screen moves
    /// on to the next quote.
    /// </summary>
    void OnEnable()
    {
        SetTagLines();  
    }

    public void onWindowFocusGain(bool focus){}

    void SetTagLines()
    {
        string tag = string.Empty;
        // The same default of 1 is used here and in the writes below, so a first launch shows
        // quote 1 and stores 2.
        switch (PlayerPrefs.GetInt(key, 1))
        {
            case 1:
                tag = "Luck affects everything; let your hook always be cast. In the stream where you least expect it, there will be fish.";
                break;

            case 2:
                tag = "If you ain't just a little scared when you enter a casino, you are either very rich or you haven't studied the games enough.";
                break;

            case 3:
                tag = "A little government and a little luck are necessary in life; but only a fool trusts either of them. ";
                break;

            case 4:
                tag = "The rulers of the country generally believed that betting eliminates strikes. Men had to work in order to gamble.";
                break;

            case 5:
                tag = "Judged by the dollars spent, gambling is now more popular in America than baseball, the movies, and Disneyland-combined.";
                break;

            case 6:
                tag = "Gambling is the future on the internet. You can only look at so many dirty pictures.";
                break;

            case 7:
                tag = "The only difference between a winner and a loser is character.";
                break;

            case 8:
                tag = "A dollar won is twice as sweet as a dollar earned. ";
                break;

            case 9:
                tag = "The only sure thing about luck is that it will change.";
                break;

            case 10:
                tag = "If I lose today, I can look forward to winning tomorrow, and if I win today, I can expect to lose tomorrow. A sure thing is no fun";
                break;

            case 11:
                tag = "Yeah, well, sometimes nothin' can be a real cool hand.";
                break;

            case 12:
                tag = "Good luck has its storms.";
                break;

            case 13:
                tag = "Cards are war, in disguise of a sport. ";
                break;

            case 14:
                tag = "Luck is a dividend of sweat. The more you sweat, the luckier you get.";
                break;

            case 15:
                tag = "Poker enriches the soul, sharpens the intellect, heals the spirit, and - when played well, nourishes the wallet.";
                break;

            case 16:
                tag = "Most of the money you'll win at poker comes not from the brilliance of your own play, but from the ineptitude of your opponents.";
                break;

            case 17:
                tag = "Poker is a microcosm of all we admire and disdain about capitalism and democracy.";
                break;

            case 18:
                tag = "You know what luck is? Luck is believing you're lucky...to hold front position in this rat-race you've got to believe you're lucky. ";
                break;

            case 19:
                tag = "A second-best hand is like none at all - it will cost you dough and win you nothing.";
                break;

            case 20:
                tag = "The guy who invented poker was bright, but the guy who invented the chip was a genius.";
                break;

            case 21:
                tag = "Suckers have no business with money anyway.";
                break;

            case 22:
                tag = "I am a great believer in luck, and I find the harder I work, the more I have of it.";
                break;

            case 23:
                tag = "The safest way to double your money is to fold it over once and put it in your pocket. ";
                break;

            case 24:
                tag = "Poker is also merely a game, in which money is simply the means of keeping score.";
                break;

            case 25:
                tag = "Poker may be a branch of psychological warfare, an art form or indeed a way of life.";
                break;

            case 26:
                tag = "If other players can read you better than you are, you only has yourself to blame.";
                break;

            case 27:
                tag = "A man's character is stripped bare at the poker table.";
                break;

            case 28:
                tag = "I like to play poker. I'm not addicted to gambling. I'm addicted to sitting in a semi-circle.";
                break;

            case 29:
                tag = "Don't get mad that you lost, get mad because you didn't win. ";
                break;

            case 30:
                tag = "Don't play to impress, play to win.";
                break;

            case 31:
                tag = "It is better to make people think you are a bad poker player, then to play and remove all doubt.";
                break;

            case 32:
                tag = "Guessing has never been widely acclaimed as a good gambling strategy.";
                break;

            case 33:
                tag = "Don't gamble the rent money or you'll land up sleeping on the park bench.";
                break;

            case 34:
                tag = "Diligence is the mother of good luck. ";
                break;

            case 35:
                tag = "There is no sympathy in poker. Always keep cool. If you lose your head you will lose all your chips.";
                break;

            case 36:
                tag = "The strong point in poker is never to lose your temper, either with those you are playing with or, more particularly, with the cards.";
                break;

            case 37:
                tag = "Fortune always will confer an aura - Of worth, unworthily; and in this world - The lucky person passes for a genius.";
                break;

            case 38:
                tag = "Shallow men believe in luck.";
                break;

            case 39:
                tag = "Every poker situation is different. The only way you can learn is to play.";
                break;

            case 40:
                tag = "The urge to gamble is so universal and its practice so pleasurable that I assume it must be evil.";
                break;

            case 41:
                tag = "Ego has destroyed many a poker career.";
                break;

            // A counter outside 1 to 41, such as 0 or a negative value, shows no text. The
            // increment below still runs, so 0 becomes 1 and the next enable shows quote 1.
            default:
                tag = string.Empty;
                break;

        }

        // ToUpper follows the current culture, so the casing can depend on the device locale.
        tagLine.text = tag.ToUpper();
        // The counter advances after the quote is chosen, so the stored value names the next quote
        // rather than the one on screen.
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 1) + 1);
        // Wraps the rotation: after quote 41 the counter becomes 42 and is reset to 1, so the
        // quotes cycle from 1 to 41. The check matches exactly 42, so a counter already above it
        // keeps rising and shows no text.
        if (PlayerPrefs.GetInt(key, 1) == 42)
            PlayerPrefs.SetInt(key, 1);
    }

    /// <summary>
    /// There is nothing to refresh, because the quote is chosen on enable and not from the info
    /// passed in.
    /// </summary>
    public void updateUI(UIInfo uiInfo){}
    /// <summary>
    /// Activating an inactive object fires OnEnable, which advances the quote; SetAsLastSibling
    /// draws the screen above its siblings.
    /// </summary>
    public void showUI(UIInfo uiInfo)
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }

    /// <summary>
    /// Deactivating leaves the counter alone; the next showUI picks the following quote.
    /// </summary>
    public void hideUI(UIInfo uiInfo)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns ID, the same constant SplashScreenInfo reports, so the info and the component share
    /// one identifier.
    /// </summary>
    public string Id
    {
        get
        {
            return ID;
        }
    }
}

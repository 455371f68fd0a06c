// The host's part: loads "Main", then plays the player's actions from standard input, one a line,
// until the input ends or the game quits. Each action but wait and show is followed by a frame.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Set before anything is printed, so labels that hold text outside ASCII, such as the
        // button names Find can match, reach standard output intact.
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Scenes.Register();
        Engine.Load("Main");
        // One frame is drawn before any input is read, so a show given as the first action already
        // sees the built menu.
        Engine.Frame();
        string line;
        // The loop ends as soon as Engine.quit is set, even if input remains. An exception from
        // one action is only logged, and the loop goes on with the next line.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            try
            {
                if (line.Trim().Length > 0) Act(line.Trim());
            }
            catch (Exception x)
            {
                Debug.LogError(x);
            }
    }

    public static void Act(string line)
    {
        // Splits the line at its first space into the action word and the rest, then splits the
        // rest at its last space into a head and a trailing number. For "hit World/Yeti 250" that
        // gives rest "World/Yeti 250", head "World/Yeti" and number 250. When the rest has no
        // space, both the head and the number text are the whole rest. The number stays 0 whenever
        // that text doesn't parse.
        int space = line.IndexOf(' ');
        string action = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        int last = rest.LastIndexOf(' ');
        string head = last < 0 ? rest : rest.Substring(0, last);
        float.TryParse(rest.Substring(last + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out float number);
        switch (action)
        {
            // Wait and show return before the Engine.Frame call at the end, and so does every
            // rejected action. Only an accepted action is followed by a frame.
            case "wait":
                Engine.Run(number);
                return;
            case "show":
                Show(rest);
                return;
            // Any other argument after ad matches no case and falls to default, where it is
            // reported as an unknown action.
            case "ad" when rest == "click" || rest == "close":
                if (!(rest == "click" ? WFSDKMgr.Instance.ClickAd() : WFSDKMgr.Instance.CloseAd()))
                    Console.WriteLine("no ad on show");
                break;
            case "key":
                // The rest must name a KeyCode member; otherwise the key is reported and no frame
                // follows.
                if (!Enum.TryParse(rest, out KeyCode key))
                {
                    Console.WriteLine("unknown key: " + rest);
                    return;
                }
                Input.ReleaseKey(key);
                break;
            case "click":
            case "down":
            case "up":
            case "enter":
            case "leave":
            case "use":
            case "hit":
            case "slide":
            case "fall":
                // Hit and slide end with a number, so only the head names their object. The other
                // actions use the whole rest as the path, so a path that contains a space still
                // resolves for them.
                GameObject target = Find(action == "hit" || action == "slide" ? head : rest);
                // Objects that Scenes builds hidden, such as the yeti or the hold hands, are
                // refused here until the game turns them on.
                if (target == null || !target.activeInHierarchy)
                {
                    Console.WriteLine((target == null ? "not found: " : "not active: ") + rest);
                    return;
                }
                if (!Use(action, target, number))
                {
                    Console.WriteLine("can't " + action + " " + rest);
                    return;
                }
                break;
            default:
                Console.WriteLine("unknown action: " + line);
                return;
        }
        Engine.Frame();
    }

    static bool Use(string action, GameObject target, float number)
    {
        // The player is looked up on every call. Enter, leave and use fail without one, while the
        // other actions don't need it.
        var player = UnityEngine.Object.FindObjectOfType<FPSPlayer>();
        switch (action)
        {
            case "click":
                var button = target.GetComponent<Button>();
                button?.onClick.Invoke();
                return button != null;
            case "down":
            case "up":
                var hold = target.GetComponent<HoldButton>();
                (action == "down" ? hold?.down : hold?.up)?.Invoke();
                return hold != null;
            case "enter":
            case "leave":
                if (player == null) return false;
                // DontRequireReceiver lets this succeed even when no script on the target handles
                // the trigger message.
                target.SendMessage(action == "enter" ? "OnTriggerEnter" : "OnTriggerExit", player.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
                return true;
            case "fall":
                // A body that the game has let go lands on the ground trigger; a held one stays.
                GameObject ground = Find("World/Ground");
                if (ground == null || target.GetComponent<Rigidbody>() is not Rigidbody body || body.isKinematic) return false;
                ground.SendMessage("OnTriggerEnter", target.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
                return true;
            case "use":
                if (player == null) return false;
                // This call uses Unity's default options, so unlike enter and leave it expects
                // some script on the target to handle PickUpItem.
                target.SendMessage("PickUpItem", player.gameObject);
                return true;
            case "hit":
                // The damage goes to the first match, in this order: a CharacterDamage, then an
                // FPSPlayer, and otherwise a TakeDamage message. So "hit Player 30" lowers the
                // player's own hitPoints by 30.
                if (target.GetComponent<CharacterDamage>() is CharacterDamage damage) damage.hitPoints -= number;
                else if (target.GetComponent<FPSPlayer>() is FPSPlayer hurt) hurt.hitPoints -= number;
                else target.SendMessage("TakeDamage", number);
                return true;
            default:
                // Only slide reaches this case, because Act sends nothing else here. The slider's
                // value is set straight to the number.
                var slider = target.GetComponent<Slider>();
                if (slider != null) slider.value = number;
                return slider != null;
        }
    }

    // A path from a root object; a name may also be the label of a button ("Ammo/物资礼包").
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        // GameObject.Find finds only active objects, so a path whose root is inactive yields null.
        GameObject root = GameObject.Find(names[0]);
        Transform t = root ? root.transform : null;
        for (int i = 1; i < names.Length && t != null; i++)
        {
            Transform next = t.Find(names[i]);
            // When no child has the exact name, each child is checked for a "Text" child whose
            // Text equals the name. The first such child is taken.
            for (int c = 0; c < t.childCount && next == null; c++)
            {
                Transform label = t.GetChild(c).Find("Text");
                if (label != null && label.GetComponent<Text>() is Text text && text.text == names[i]) next = t.GetChild(c);
            }
            // A step that finds nothing leaves t null, which ends the loop and makes the whole
            // lookup return null.
            t = next;
        }
        return t != null ? t.gameObject : null;
    }

    static void Show(string path)
    {
        GameObject go = Find(path);
        if (go == null)
        {
            Console.WriteLine(path + ": not found");
            return;
        }
        // Each component found adds a part to the line. A hidden label with no text prints as
        // `UI/Hud/Message: inactive ""`. Numbers use the invariant culture, so a half-filled bar
        // shows "fill 0.5" whatever the locale.
        string shown = path + ": " + (go.activeInHierarchy ? "active" : "inactive");
        if (go.GetComponent<Text>() is Text text) shown += " \"" + text.text + "\"";
        if (go.GetComponent<Image>() is Image image) shown += " fill " + image.fillAmount.ToString(CultureInfo.InvariantCulture);
        if (go.GetComponent<Slider>() is Slider slider) shown += " value " + slider.value.ToString(CultureInfo.InvariantCulture);
        if (go.GetComponent<Animator>() is Animator animator) shown += animator.enabled ? " animator playing" : " animator stopped";
        Console.WriteLine(shown);
    }
}

/*
 * Checks the shop and ad scripts against PlayerPrefs. Each test seeds the keys it needs, builds a
 * scene from bare objects, runs frames through the host and reads the keys and UI texts back. Ad
 * makes a button whose AutoOnClick kind picks the reward: 0 opens the next level, 1 pays money, 2
 * shows an interstitial and 3 multiplies the level's money. Wardrobe builds the strips that
 * CursorController moves and buys from. Upgrades builds a speed upgrade button with its fill bar,
 * which Tap presses with a pointer down and then up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class EconomyTests : Play
{
    static AutoOnClick Ad(int kind)
    {
        GameObject g = Obj("Ad" + kind);
        g.AddComponent<Button>();
        g.AddComponent<Image>();
        return g.AddComponent<AutoOnClick>().Set("i", kind);
    }

    [Fact]
    public void Reward_buttons_wake_with_the_video_then_show_the_interstitial_and_open_the_next_level()
    {
        Button next = null, inter = null;
        Host.RegisterScene("4K", () => Obj("Level4"));
        Scene("3K", () =>
        {
            Obj("GameController").AddComponent<GameController>();
            Obj("Ads").AddComponent<AdMobHelper>();
            next = Ad(0).GetComponent<Button>();
            inter = Ad(2).GetComponent<Button>();
        });

        // The next-level reward button is not interactable after the first frame. By the second
        // frame it is, along with the interstitial button.
        Host.Frame();
        Assert.False(next.interactable);
        Host.Frame();
        Assert.True(next.interactable && inter.interactable);

        // The closed handler is attached after the click, and the close is counted on the next
        // frame.
        inter.onClick.Invoke();
        int closed = 0;
        AdMobHelper.instance.interstitial.OnAdClosed += (s, e) => closed++;
        Host.Frame();
        Assert.Equal(1, closed);

        // Claiming the reward opens 4K, the level after 3K, and stores 1 under that name in
        // PlayerPrefs.
        next.onClick.Invoke();
        Assert.Equal("4K", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("4K"));
    }

    [Fact]
    public void Money_button_pays_999_639_845_723_820_then_999_and_shows_each_in_the_window()
    {
        Button money = null;
        Text shown = null;
        CanvasGroup group = null;
        Scene("3K", () =>
        {
            Obj("Ads").AddComponent<AdMobHelper>();
            money = Ad(1).GetComponent<Button>();
            GameObject window = Obj("MoneyWindow");
            group = window.AddComponent<CanvasGroup>();
            group.alpha = 0;
            window.AddComponent<FadeGroup>().Set("canvasGroup", group);
            window.AddComponent<ShowMoneyWindow>();
            shown = Obj("Amount", window).AddComponent<Text>();
        });
        Host.Frame(2);

        var paid = new List<string>();
        // The amounts run 999, 639, 845, 723 and 820, then start again at 999, so Money ends at
        // 5025. One second after the last press the window's group has faded fully in.
        for (int n = 0; n < 6; n++)
        {
            money.onClick.Invoke();
            paid.Add(shown.text);
            Host.Frame();
        }
        Seconds(1);

        Assert.Equal(new[] { "999", "639", "845", "723", "820", "999" }, paid);
        Assert.Equal(999 + 639 + 845 + 723 + 820 + 999, PlayerPrefs.GetInt("Money"));
        Assert.Equal(1, group.alpha);
    }

    /// <summary>
    /// With ShowX 0 the button gives ×2 with the first sprite and leaves ShowX at 2. ShowX 1 gives
    /// ×3, the second sprite and ShowX 3. ShowX 3 gives ×4, the third sprite and ShowX 0. ShowX 10
    /// gives ×2 and ShowX 12.
    /// </summary>
    [Theory]
    [InlineData(0, 2, 0, 2)]
    [InlineData(1, 3, 1, 3)]
    [InlineData(3, 4, 2, 0)]
    [InlineData(10, 2, 0, 12)]
    public void X_button_multiplies_the_level_money_by_its_ShowX_turn(int showX, int times, int sprite, int nextShowX)
    {
        Sprite[] sprites = { new Sprite(), new Sprite(), new Sprite() };
        PlayerPrefs.SetInt("ShowX", showX);
        PlayerPrefs.SetInt("3KM", 100);
        AutoOnClick x = null;
        Scene("3K", () =>
        {
            Level();
            Obj("Ads").AddComponent<AdMobHelper>();
            x = Ad(3);
            x.x2 = sprites[0];
            x.x3 = sprites[1];
            x.x4 = sprites[2];
        });
        Host.Frame(2);
        Assert.Same(sprites[sprite], x.GetComponent<Image>().sprite);

        x.GetComponent<Button>().onClick.Invoke();

        // Money gains 100 × (times − 1) while the completion score shows 100 × times: with ×3, 200
        // is added and "300" is shown. The button then hides.
        Assert.Equal(100 * (times - 1), PlayerPrefs.GetInt("Money"));
        Assert.Equal((100 * times).ToString(), ShowComplete.instance.moneyScore.text);
        Assert.Equal(nextShowX, PlayerPrefs.GetInt("ShowX"));
        Assert.False(x.gameObject.activeSelf);
    }

    [Fact]
    public void One_ad_helper_is_kept_and_shows_interstitials_and_the_banner()
    {
        AdMobHelper first = null;
        GameObject second = null;
        Scene("Menu", () => first = Obj("Ads").AddComponent<AdMobHelper>());
        Host.Frame();
        Scene("1K", () => (second = Obj("Ads")).AddComponent<AdMobHelper>());
        Host.Frame();
        // A second AdMobHelper in a later scene has its object destroyed within a frame, and the
        // instance stays the first one.
        Assert.True(second == null && first != null);
        Assert.Same(first, AdMobHelper.instance);

        int closed = 0;
        // RequestAD(true) shows the interstitial by itself, and it closes on the next frame.
        // RequestAD(false) only loads it, so nothing closes until ShowAD, which closes it at once.
        first.RequestAD(true);
        first.interstitial.OnAdClosed += (s, e) => closed++;
        Host.Frame();
        Assert.Equal(1, closed);

        first.RequestAD(false);
        first.interstitial.OnAdClosed += (s, e) => closed++;
        Host.Frame();
        Assert.Equal(1, closed);
        first.ShowAD();
        Assert.Equal(2, closed);

        // The banner appears one frame after RequestBanner(true). HideBanner and ShowBanner switch
        // it at once.
        first.RequestBanner(true);
        Host.Frame();
        Assert.True(first.bannerView.IsShown);
        first.HideBanner();
        Assert.False(first.bannerView.IsShown);
        first.ShowBanner();
        Assert.True(first.bannerView.IsShown);
    }

    // Item i of category k (0 masks, 1 bodys, 2 pants) costs (k + 1) * 100 + i.
    List<GameObject>[] items;
    /// <summary>
    /// The Head, Body and Pants strip objects, in category order; the cursor slides them by
    /// changing their localPosition.
    /// </summary>
    GameObject[] strips;

    CursorController Wardrobe()
    {
        // Each call builds a new scene: 9 masks, 9 bodys and 6 pants, each with a Price text. Only
        // the mask strip starts active, and the cursor starts on it at local (-355, -50).
        CursorController cursor = null;
        Scene("Garderobe", () =>
        {
            GarderobeUI ui = Obj("UI").AddComponent<GarderobeUI>();
            strips = new[] { Obj("Head"), Obj("Body"), Obj("Pants") };
            items = new List<GameObject>[3];
            for (int k = 0; k < 3; k++)
            {
                items[k] = new List<GameObject>();
                for (int i = 0; i < (k < 2 ? 9 : 6); i++)
                {
                    GameObject item = Obj("Item" + i, strips[k]);
                    Obj("Price", item).AddComponent<Text>().text = ((k + 1) * 100 + i).ToString();
                    items[k].Add(item);
                }
            }
            ui.Set("masks", items[0]).Set("bodys", items[1]).Set("pants", items[2]);
            strips[1].SetActive(false);
            strips[2].SetActive(false);
            cursor = Obj("Cursor").AddComponent<CursorController>()
                .Set("head", strips[0]).Set("body", strips[1]).Set("pants", strips[2]).Set("currentElement", strips[0]);
            cursor.transform.localPosition = new Vector3(-355, -50, 0);
        });
        Host.Frame();
        return cursor;
    }

    static Action[] Tabs(CursorController c) => new Action[] { c.SwitchElementHead, c.SwitchElementBody, c.SwitchElementPants };

    /// <summary>
    /// A visible price marks an item not yet owned; buying hides it.
    /// </summary>
    static bool PriceShown(GameObject item) { return item.GetComponentInChildren<Text>().enabled; }

    [Fact]
    public void Wardrobe_cursor_then_strip_moves_buying_takes_the_price_and_owned_masks_equip_free()
    {
        CursorController cursor = Wardrobe();
        PlayerPrefs.SetInt("Money", 500);

        // The first two steps move only the cursor. The third leaves the cursor at 355 and slides
        // the mask strip by 365. The purchase then takes 104 = 100 + 4, so the cursor is on mask
        // 4.
        cursor.moveNext();
        cursor.moveNext();
        Assert.Equal(0, strips[0].transform.localPosition.x);
        cursor.moveNext();
        Assert.Equal(355, cursor.transform.localPosition.x);
        Assert.Equal(-365, strips[0].transform.localPosition.x);

        cursor.BuyElemnt();
        Assert.Equal(396, PlayerPrefs.GetInt("Money"));
        Assert.Equal(1, PlayerPrefs.GetInt("4_MASK"));
        Assert.False(PriceShown(items[0][4]));

        // Buying mask 3 takes 103 and equips it. Stepping back to the owned mask 4 equips it at no
        // charge.
        cursor.movePrev();
        cursor.BuyElemnt();
        Assert.Equal(3, PlayerPrefs.GetInt("G_Mask"));
        cursor.moveNext();
        cursor.BuyElemnt();
        Assert.Equal(4, PlayerPrefs.GetInt("G_Mask"));
        Assert.Equal(396 - 103, PlayerPrefs.GetInt("Money"));
    }

    [Theory]
    [InlineData(0, 8, "_MASK", "G_Mask", 365)]
    [InlineData(1, 8, "_BODY", "G_Body", 360)]
    [InlineData(2, 5, "_PANT", "G_Pant", 360)]
    public void Each_category_keeps_its_last_item_owned_across_a_reload(int k, int last, string key, string equipped, int step)
    {
        CursorController cursor = Wardrobe();
        Action[] open = Tabs(cursor);
        // The last index is 8 for masks and bodys and 5 for pants, which has only 6 items; the
        // strip step is 365 for masks and 360 otherwise. Twenty steps stop on the last item, so
        // for pants the strip sits at -(5 − 3) × 360 = -720.
        int price = (k + 1) * 100 + last;
        open[k]();
        for (int n = 0; n < 20; n++) cursor.moveNext();
        Assert.Equal(355, cursor.transform.localPosition.x);
        Assert.Equal(new Vector3(-(last - 3) * step, 0, 0), strips[k].transform.localPosition);

        // One short of the price buys nothing. The exact price buys the item, leaves Money at 0
        // and sets a key such as "5_PANT".
        PlayerPrefs.SetInt("Money", price - 1);
        cursor.BuyElemnt();
        Assert.Equal(price - 1, PlayerPrefs.GetInt("Money"));
        Assert.Equal(0, PlayerPrefs.GetInt(last + key));

        PlayerPrefs.SetInt("Money", price);
        cursor.BuyElemnt();
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));
        Assert.Equal(1, PlayerPrefs.GetInt(last + key));

        for (int n = 0; n < 20; n++) cursor.movePrev();
        Assert.Equal(-355, cursor.transform.localPosition.x);
        Assert.Equal(Vector3.zero, strips[k].transform.localPosition);

        cursor = Wardrobe();
        open = Tabs(cursor);
        // A fresh wardrobe must hide the price only in the bought category. Pants has no item 8,
        // hence the Count check.
        for (int c = 0; c < 3; c++)
        {
            open[c]();
            if (last < items[c].Count) Assert.Equal(c != k, PriceShown(items[c][last]));
        }
        open[k]();
        for (int n = 0; n < 20; n++) cursor.moveNext();
        // With the equip key cleared, buying the owned item equips it again at no charge.
        PlayerPrefs.SetInt(equipped, 0);
        cursor.BuyElemnt();
        Assert.Equal(last, PlayerPrefs.GetInt(equipped));
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));
    }

    [Fact]
    public void Outfit_shows_exactly_the_saved_mask_body_and_pants()
    {
        PlayerPrefs.SetInt("G_Mask", 2);
        PlayerPrefs.SetInt("G_Body", 1);
        PlayerPrefs.SetInt("G_Pant", 3);
        var lists = new List<GameObject>[3];
        Scene("1K", () =>
        {
            GameObject player = Obj("Player");
            for (int k = 0; k < 3; k++)
                lists[k] = Enumerable.Range(0, 4).Select(i => Obj("Part" + i, player)).ToList();
            player.AddComponent<CharacterGarderobe>().Set("masks", lists[0]).Set("bodys", lists[1]).Set("pants", lists[2]);
        });

        // Joining each list's active indices gives "2", "1" and "3" only if exactly the saved part
        // in each list is active. No frame is run after the scene is built.
        Assert.Equal(new[] { "2", "1", "3" }, lists.Select(l => string.Concat(Enumerable.Range(0, 4).Where(i => l[i].activeSelf))));
    }

    AddPointAbill upgrade;
    Image bar;
    Text price;

    void Upgrades()
    {
        // The bar and the button share the PlayerPrefs name Speed, and the price text sits under
        // the button.
        Scene("Upgrades", () =>
        {
            bar = Obj("Bar").AddComponent<Image>();
            bar.gameObject.AddComponent<FillBar>().Set("prefsName", "Speed");
            GameObject button = Obj("Buy", bar.gameObject);
            upgrade = button.AddComponent<AddPointAbill>().Set("prefsName", "Speed");
            button.AddComponent<Image>();
            price = Obj("Price", button).AddComponent<Text>();
        });
        Host.Frame();
    }

    void Tap()
    {
        upgrade.OnPointerDown(new PointerEventData());
        upgrade.OnPointerUp(new PointerEventData());
    }

    [Fact]
    public void Upgrade_tap_buys_a_level_shows_the_next_price_and_fills_the_bar()
    {
        PlayerPrefs.SetInt("Speed", 2);
        PlayerPrefs.SetInt("PriceSpeed", 11000);
        PlayerPrefs.SetInt("Money", 20000);
        Upgrades();
        Assert.Equal("11000", price.text);
        // At level 2 the bar is 2 / 5 = 0.4 full. One tap costs the stored 11000, which leaves
        // 9000, and moves to level 3 with price 16000 and bar 0.6.
        Assert.Equal(0.4f, bar.fillAmount, 3);

        Tap();
        Host.Frame();

        Assert.Equal(3, PlayerPrefs.GetInt("Speed"));
        Assert.Equal(9000, PlayerPrefs.GetInt("Money"));
        Assert.Equal("16000", price.text);
        Assert.Equal(0.6f, bar.fillAmount, 3);
    }

    [Fact]
    public void Upgrade_prices_rise_per_level_need_the_money_and_stop_at_5()
    {
        PlayerPrefs.SetInt("Money", 5999);
        Upgrades();
        // With 5999, one short of the level 1 price of 6000, the taps change nothing.
        Tap();
        Tap();
        Assert.Equal(1, PlayerPrefs.GetInt("Speed"));
        Assert.Equal(5999, PlayerPrefs.GetInt("Money"));
        Assert.Equal("6000", price.text);

        // 54000 pays exactly for the next four levels, and each price shown is 5000 above the
        // last.
        PlayerPrefs.SetInt("Money", 6000 + 11000 + 16000 + 21000);
        var prices = new List<string>();
        for (int n = 0; n < 4; n++) { Tap(); prices.Add(price.text); }
        Assert.Equal(new[] { "11000", "16000", "21000", "26000" }, prices);
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));

        // At level 5 a tap buys nothing even with 100000, and the bar is full.
        PlayerPrefs.SetInt("Money", 100000);
        Tap();
        Host.Frame();
        Assert.Equal(5, PlayerPrefs.GetInt("Speed"));
        Assert.Equal(100000, PlayerPrefs.GetInt("Money"));
        Assert.Equal(1, bar.fillAmount);
    }
}

/*
 * Builds the garage scene: one car per CarPrices entry, each carrying its lock, price, paint
 * settings and daily bonus. A MAIN object holds the garage logic, GUI references, money and shop.
 * All cars share one set of four color buttons and their locks, so the same transforms appear in
 * every car's ColorSetting.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    static partial class Scenes
    {
        /// <summary>
        /// Also sets how many cars Hunt and Level build; a price of 0 leaves that car unlocked.
        /// </summary>
        public static readonly int[] CarPrices = { 0, 1000, 20000 };

        /// <summary>The garage: three cars to browse, buy, select and paint, its dialogs and the shop.</summary>
        public static void Garage()
        {
            var main = Obj("MAIN", tag: "MAIN");
            var canvas = Obj("Canvas");
            GameObject Ui(string name, bool active = true) => Obj(name, canvas, active: active);
            var colorPanel = Ui("ColorPanel");
            var timeRemain = Ui("DialogTimeRemain", false);
            var timer = Label("TimerText", timeRemain);
            var timer2 = Label("TimerText2", colorPanel);
            Color[] colors = { Color.red, new Color(0, 0, 1), Color.green, new Color(1, 1, 0) };
            // Indexed together with colors: colors 0 and 1 are open, 2 is closed by ads and 3 is
            // closed by time.
            ColorState[] states = { ColorState.Opened, ColorState.Opened, ColorState.ClosedByAds, ColorState.ClosedByTime };
            var buttons = colors.Select((c, i) => Obj("ColorBtn" + i, colorPanel).Add<Image>()).ToArray();
            // Each lock is made a child of its own button.
            var locks = buttons.Select((b, i) => Obj("ColorLock" + i, b.gameObject)).ToArray();

            var cars = CarPrices.Select((price, n) =>
            {
                var car = Obj("Car" + n);
                var body = Part("Body" + n, car, Color.white);
                car.Add<CarLocked>(l => { l.carLocked = price > 0; l.carPrice = price; });
                car.Add<ColorSetting>(s =>
                {
                    s.carNum = n;
                    s.btnOpacity = 0.8f;
                    s.colorableParts = new[] { body.transform };
                    s.carColorEntity = colors.Select((c, i) => new ColorSetting.CarColorClass
                    {
                        carColors = c, carMaterials = new Material("Paint" + i), colorBtns = buttons[i].transform, colorState = states[i], color_lock = locks[i]
                    }).ToArray();
                });
                // colorNum 3 is the index of the last color, the one whose state is ClosedByTime;
                // both timer labels go to every car.
                car.Add<DailyBonus>(d => { d.carNum = n; d.colorNum = 3; d.timer = timer; d.timer2 = timer2; });
                return car;
            }).ToArray();

            // The array's order is the car number, the same n given to each car's settings.
            main.Add<GarageController>(g => g.cars = cars);
            main.Add<GarageGUIController>(g =>
            {
                g.selectBtn = Ui("SelectBtn");
                g.selectLbl = Ui("SelectLbl");
                g.priceLbl = Label("PriceLbl", canvas).gameObject;
                g.buyBtn = Ui("BuyBtn");
                g.lockIcon = Ui("LockIcon");
                g.dialogBuying = Ui("DialogBuying", false);
                g.dialogNoMoney = Ui("DialogNoMoney", false);
                g.dialogFreeCoins = Ui("DialogFreeCoins", false);
                g.dialogShowVideo = Ui("DialogShowVideo", false);
                // The same inactive dialog that holds TimerText, created above.
                g.dialogTimeRemain = timeRemain;
                g.dialogNoConnection = Ui("DialogNoConnection", false);
                g.dialogNoVideo = Ui("DialogNoVideo", false);
                g.moneyTxt = Label("MoneyTxt", canvas);
                g.loadingGui = Ui("LoadingGui", false);
                g.colorPanel = colorPanel;
            });
            // PlayerMoney must share this object with GarageGUIController, which it finds by
            // GetComponent to show the total.
            main.Add<PlayerMoney>();
            main.Add<Shop>(s => s.shopGui = Ui("ShopGui"));
            Obj("ShopIcon", Obj("GUI"));
        }
    }
}

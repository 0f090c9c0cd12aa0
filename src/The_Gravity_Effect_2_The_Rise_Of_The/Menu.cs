/*
 * Draws the vehicle-select screen and runs the leaderboard slide-in for the menu's partial class,
 * all using shared static menu state such as the current vehicle, world, stage and level.
 * DrawVehicleSelect has two modes, picked by SelectUpgrade: a row of vehicles with buy, lock,
 * test-drive and race buttons, or a row of upgrade cases for the current vehicle.
 * UpdateLeaderboards moves whiteboardanimator toward 0 or 1 each frame and refreshes the board
 * text. DrawLeaderboards turns that value into the board's vertical position. The draw methods
 * take an already begun SpriteBatch and leave it begun when they return.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using Microsoft.Xna.Framework.Input.Touch;

namespace The_Gravity_Effect_2_The_Rise_Of_The
{
    public partial class Menu
    {
        private static void DrawVehicleSelect(ref SpriteBatch sb, float xoff)
        {
            // The background goes first and the tutorial overlay at the end goes last, so the
            // overlay sits on top of everything else on this screen.
            sb.Draw(VehicleSelect, new Vector2(0, 0), Color.White);
            // The belt sheet is a vertical strip of 134-pixel-tall frames, and the truncated
            // BeltAnimationFrame picks the row. For example, frame 2.7 becomes 2, giving source y
            // = 268.
            sb.Draw(BeltAnimation, new Vector2(0, 580), new Rectangle(0, (int)BeltAnimationFrame * 134, BeltAnimation.Width, 134), Color.White);
            DrawWallet(ref sb);
            // Installed upgrade icons stack down one column at x 827, one slot every 66 pixels (y
            // = 100, 166, 232 for slots 0 to 2). A null slot is empty and is skipped, leaving a
            // gap in the column.
            for (int i = 0; i < VehicleHandler.Vehicles[current_Vehicle].InstalledUpgrades.Length; i++)
            {
                if (VehicleHandler.Vehicles[current_Vehicle].InstalledUpgrades[i] != null)
                {
                    sb.Draw(VehicleHandler.Vehicles[current_Vehicle].InstalledUpgrades[i].Sprite, new Vector2(827, 100 + (i * 66)), Color.White);
                }
            }
            if (!SelectUpgrade)
            {
                // The centred price header only appears for a vehicle the player does not own yet.
                if (!Gloable.parent.Player1.Stats.VehiclesOwned.Contains(current_Vehicle))
                {
                    string price = "$ " + VehicleHandler.Vehicles[current_Vehicle].Cost.ToString();
                    Vector2 origin = Gloable.parent.FontPack.GameFont.MeasureString(price) * 0.5f;
                    sb.DrawString(Gloable.parent.FontPack.GameFont, price, new Vector2(640, 85), Color.Black, 0, origin, 0.7f, SpriteEffects.None, 0);
                }
                // Vehicle ib sits in column ib, at x = menuBikeOffset + menuBikeWidth * ib, so the
                // vehicle list index and the on-screen column always match.
                for (int ib = 0; ib < (bikes.Count); ib++)
                {
                    for (int i = 0; i < bikes[ib].Parts.Count; i++)
                    {
                        // The part tint encodes state: an owned selected vehicle is White, any
                        // other owned one is Gray, and an unowned vehicle is a black silhouette
                        // whether or not it is selected.
                        if (current_Vehicle == ib)
                        {
                            if (Gloable.parent.Player1.Stats.VehiclesOwned.Contains(ib))
                            {
                                sb.Draw(bikes[ib].Parts[i].sprite, new Vector2(menuBikeOffset + (menuBikeWidth * ib), 450) + bikes[ib].Parts[i].offset, Color.White);
                            }
                            else
                            {
                                sb.Draw(bikes[ib].Parts[i].sprite, new Vector2(menuBikeOffset + (menuBikeWidth * ib), 450) + bikes[ib].Parts[i].offset, Color.Black);
                            }
                        }
                        else if (Gloable.parent.Player1.Stats.VehiclesOwned.Contains(ib))
                        {
                            sb.Draw(bikes[ib].Parts[i].sprite, new Vector2(menuBikeOffset + (menuBikeWidth * ib), 450) + bikes[ib].Parts[i].offset, Color.Gray);
                        }
                        else
                        {
                            sb.Draw(bikes[ib].Parts[i].sprite, new Vector2(menuBikeOffset + (menuBikeWidth * ib), 450) + bikes[ib].Parts[i].offset, Color.Black);
                        }
                    }
                    bool tooSlow = false;
                    // In world 2 the first three vehicles are redrawn in black over whatever
                    // colour they got above, and they get the "too slow" note. Setting tooSlow skips the
                    // price, lock and Race buttons for them.
                    if (Current_World == 2 && ib < 3)
                    {
                        for (int i = 0; i < bikes[ib].Parts.Count; i++)
                        {
                            sb.Draw(bikes[ib].Parts[i].sprite, new Vector2(menuBikeOffset + (menuBikeWidth * ib), 450) + bikes[ib].Parts[i].offset, Color.Black);
                        }
                        string message = "This vehicle is\n    too slow.\nPlease select\n    another";
                        // Each text here is drawn twice, first in black offset by 2 pixels right
                        // and down, then in white, to make a drop shadow. Both draws share the
                        // message's measured centre as origin.
                        sb.DrawString(Gloable.parent.FontPack.GameFont, message, new Vector2(menuBikeOffset + (menuBikeWidth * ib) + 122, 542), Color.Black, 0, Gloable.parent.FontPack.GameFont.MeasureString(message) * 0.5f, 1, SpriteEffects.None, 0.8f);
                        sb.DrawString(Gloable.parent.FontPack.GameFont, message, new Vector2(menuBikeOffset + (menuBikeWidth * ib) + 120, 540), Color.White, 0, Gloable.parent.FontPack.GameFont.MeasureString(message) * 0.5f, 1, SpriteEffects.None, 0.8f);
                        tooSlow = true;
                    }
                    if (!tooSlow)
                    {
                        if (!Gloable.parent.Player1.Stats.VehiclesOwned.Contains(ib))
                        {
                            // RemoveLevelReq lifts the level gate for the buy button only; the
                            // Test Drive check further down compares the level alone.
                            if (Gloable.parent.Player1.Stats.lvl < VehicleHandler.Vehicles[ib].LvlRequired && !Gloable.parent.Player1.Stats.RemoveLevelReq)
                            {
                                sb.DrawString(Gloable.parent.FontPack.GameFont, "Lvl " + VehicleHandler.Vehicles[ib].LvlRequired.ToString() + " required", new Vector2(menuBikeOffset + (menuBikeWidth * ib) + 2, 482), Color.Black);
                                sb.DrawString(Gloable.parent.FontPack.GameFont, "Lvl " + VehicleHandler.Vehicles[ib].LvlRequired.ToString() + " required", new Vector2(menuBikeOffset + (menuBikeWidth * ib), 480), Color.White);
                            }
                            else
                            {
                                // The button's origin is its centre, so at scale 0.7 it is centred
                                // on x + 117, y 497 whatever the texture size.
                                Vector2 origin = new Vector2(Button.Width * 0.5f, Button.Height * 0.5f);
                                sb.Draw(Button, new Vector2(menuBikeOffset + (menuBikeWidth * ib) + 117, 497), null, Color.Orange, 0, origin, 0.7f, SpriteEffects.None, 0);
                                string cost = VehicleHandler.Vehicles[ib].Cost.ToString();
                                string costText = cost;
                                // Thousands separators are inserted from the right, using the
                                // original digit count. For 1234567 (7 digits), inserting at 4
                                // gives "1234,567", then inserting at 1 gives "1,234,567". The
                                // first insert only shifts characters after index 4, so index 1 is
                                // still right. For 12345 only the first insert runs, giving
                                // "12,345".
                                if (cost.Length > 3)
                                {
                                    costText = costText.Insert(cost.Length - 3, ",");
                                }
                                if (cost.Length > 6)
                                {
                                    costText = costText.Insert(cost.Length - 6, ",");
                                }
                                Vector2 costOrigin = Gloable.parent.FontPack.GameFont.MeasureString(costText) * 0.5f;
                                // Widening the origin moves the text left by that extra amount
                                // times the 0.85 scale. The credit icon's x also subtracts
                                // costOrigin.X, so longer prices push both the number and the icon
                                // further left together.
                                costOrigin.X += CreditIcon.Width * 0.5f + 5;
                                sb.DrawString(Gloable.parent.FontPack.GameFont, costText, new Vector2(menuBikeOffset + (menuBikeWidth * ib) + 135, 500), Color.White, 0, costOrigin, 0.85f, SpriteEffects.None, 0);
                                sb.Draw(CreditIcon, new Vector2(menuBikeOffset + (menuBikeWidth * ib) + 140 - costOrigin.X - 30, 480), Color.White);
                            }

                            // Test Drive is offered only outside multiplayer and only once the
                            // player's level reaches the vehicle's requirement.
                            if (!Multiplayer.Active && Gloable.parent.Player1.Stats.lvl >= VehicleHandler.Vehicles[ib].LvlRequired)
                            {
                                Vector2 origin = new Vector2(Button.Width * 0.5f, Button.Height * 0.5f);
                                sb.Draw(Button, new Vector2(menuBikeOffset + (menuBikeWidth * ib) + 117, 657), null, Color.White, 0, origin, 0.7f, SpriteEffects.None, 0);
                                string label = "Test Drive";
                                origin = Gloable.parent.FontPack.GameFont.MeasureString(label) * 0.5f;
                                sb.DrawString(Gloable.parent.FontPack.GameFont, label, new Vector2(menuBikeOffset + (menuBikeWidth * ib) + 117, 657), Color.Black, 0, origin, 0.7f, SpriteEffects.None, 0);
                                sb.DrawString(Gloable.parent.FontPack.GameFont, label, new Vector2(menuBikeOffset + (menuBikeWidth * ib) + 115, 655), Color.White, 0, origin, 0.7f, SpriteEffects.None, 0);
                            }
                        }
                        else if (current_Vehicle == ib)
                        {
                            string label;
                            // The leading spaces in "   Race" push the shorter word to the right
                            // inside the same button, where "Continue" starts at the same x.
                            if (vehicleContinue)
                            {
                                label = "   Race";
                            }
                            else
                            {
                                label = "Continue";
                            }
                            sb.Draw(Button, new Vector2(menuBikeOffset + (menuBikeWidth * ib), 610), Color.Green);
                            // Squaring Flasher makes the pulse sharper than a linear fade, e.g.
                            // 0.5 gives an alpha of 0.25, while 0 and 1 stay unchanged.
                            sb.DrawString(Gloable.parent.FontPack.GameFont, label, new Vector2(menuBikeOffset + (menuBikeWidth * ib) + 52, 622), Color.Black * (Flasher * Flasher));
                            sb.DrawString(Gloable.parent.FontPack.GameFont, label, new Vector2(menuBikeOffset + (menuBikeWidth * ib) + 50, 620), Color.White * (Flasher * Flasher));
                        }
                    }
                }

                // Each stat bar is drawn twice at the same position. The U ratings go first in
                // yellow with the final flag true, then the base ratings go on top in each stat's
                // own colour. Whatever part of the yellow bar the base bar does not cover stays
                // visible.
                DrawStars(ref sb, UStarRatingAcc, StarColorYellow, new Vector2(480, 102), "Accleration", true);
                DrawStars(ref sb, UStarRatingTop, StarColorYellow, new Vector2(480, 135), "Top Speed", true);
                DrawStars(ref sb, UStarRatingHandling, StarColorYellow, new Vector2(480, 168), "Handling", true);
                DrawStars(ref sb, UStarRatingGrip, StarColorYellow, new Vector2(480, 202), "Grip", true);
                DrawStars(ref sb, UStarRatingBoost, StarColorYellow, new Vector2(480, 235), "Boost", true);

                DrawStars(ref sb, StarRatingAcc, StarColorRed, new Vector2(480, 102), "Accleration", false);
                DrawStars(ref sb, StarRatingTop, StarColorBlue, new Vector2(480, 135), "Top Speed", false);
                DrawStars(ref sb, StarRatingHandling, StarColorOrange, new Vector2(480, 168), "Handling", false);
                DrawStars(ref sb, StarRatingGrip, StarColorGreen, new Vector2(480, 202), "Grip", false);
                DrawStars(ref sb, StarRatingBoost, StarColorGold, new Vector2(480, 235), "Boost", false);

                // Scaled to half size, this label sits just under the five star rows, whose y
                // values run from 102 to 235.
                if (VehicleHandler.Vehicles[current_Vehicle].Stats.Is4WheelDrive)
                {
                    sb.DrawString(Gloable.parent.FontPack.GameFont, "4 Wheel Drive", new Vector2(575, 265), Color.Black, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 0);
                }
            }
            else
            {
                // The highlight box is offset by (-2, -5) from the slot icons drawn at (827, 100 +
                // 66 * i), so it frames the selected slot. For example, slot 1 has its icon at y
                // 166 and its box at y 161.
                sb.Draw(UpgradeIcon, new Vector2(825, 95 + (UpgradeSelected * 66)), Color.Red * 0.5f);
                // In upgrade mode, upgrade i reuses column i of the vehicle layout, so the case
                // graphics line up with the positions vehicles use in the other mode.
                for (int i = 0; i < UpgradeHandler.Upgrades.Count; i++)
                {
                    // Speed, acceleration and steering values are shown ten times larger; a Value1
                    // of 2 reads as "20". Handling shows Value2 unchanged, and every other type
                    // shows Value1 as is.
                    int value1mult = 1;
                    if (UpgradeHandler.Upgrades[i].type == UpgradeType.Speed || UpgradeHandler.Upgrades[i].type == UpgradeType.Acceleration || UpgradeHandler.Upgrades[i].type == UpgradeType.Steering)
                    {
                        value1mult = 10;
                    }
                    // The tier count is the number of tiers bought for this vehicle and upgrade,
                    // from 0 upward. Tiers[tier - 1] is the tier currently owned and Tiers[tier]
                    // is the next one on offer.
                    int tier = Gloable.parent.Player1.Stats.Vehicle_Upgrade_Tiers[current_Vehicle, i];
                    sb.Draw(SutCaseTop, new Vector2(menuBikeOffset + (menuBikeWidth * i) - 60, 325), null, Color.White, 0, Vector2.Zero, 0.9f, SpriteEffects.None, 0);
                    sb.Draw(SutCaseBottom, new Vector2(menuBikeOffset + (menuBikeWidth * i) - 60, 500), null, Color.White, 0, Vector2.Zero, 0.9f, SpriteEffects.None, 0);

                    // The owned tier's value is drawn in the upper case at y 400. It always uses
                    // tier 0's sprite as the icon, whichever tier is owned.
                    if (tier > 0)
                    {
                        string value = null;
                        if (UpgradeHandler.Upgrades[i].type == UpgradeType.Handling)
                        {
                            value = UpgradeHandler.Upgrades[i].Tiers[tier - 1].Value2.ToString();
                        }
                        else
                        {
                            value = (value1mult * UpgradeHandler.Upgrades[i].Tiers[tier - 1].Value1).ToString();
                        }
                        // The icon and plus sign are centred as one group of width spritewidth
                        // around column x + 75. The plus is placed 50 pixels after the icon's left
                        // edge, and the value text starts at the group's right edge.
                        int spritewidth = UpgradeHandler.Upgrades[i].Tiers[0].Sprite.Width + Gloable.parent.plusTexture.Width;

                        int tier1offset = 75;
                        sb.Draw(UpgradeHandler.Upgrades[i].Tiers[0].Sprite, new Vector2(menuBikeOffset + (menuBikeWidth * i) + tier1offset - spritewidth * 0.5f, 400), Color.Black);
                        sb.Draw(Gloable.parent.plusTexture, new Vector2(menuBikeOffset + (menuBikeWidth * i) + tier1offset - spritewidth * 0.5f + 50, 405), Color.Black);

                        sb.DrawString(Gloable.parent.FontPack.GameFont, value, new Vector2(menuBikeOffset + (menuBikeWidth * i) + tier1offset + spritewidth * 0.5f, 395), Color.Black);
                    }

                    // Install is enabled (green-yellow) once at least one tier is owned. It is
                    // greyed out when any of the first three installed slots already holds an
                    // upgrade of the same type, so the same type is not offered twice.
                    if (Gloable.parent.Player1.Stats.Vehicle_Upgrade_Tiers[current_Vehicle, i] > 0)
                    {
                        bool alreadyInstalled = false;
                        for (int z = 0; z < 3; z++)
                        {
                            if (VehicleHandler.Vehicles[current_Vehicle].InstalledUpgrades[z] != null)
                            {
                                if (VehicleHandler.Vehicles[current_Vehicle].InstalledUpgrades[z].Type == UpgradeHandler.Upgrades[i].type)
                                {
                                    alreadyInstalled = true;
                                }
                            }
                        }

                        sb.Draw(Button, new Vector2(menuBikeOffset + (menuBikeWidth * i) + 15, 445), null, Color.GreenYellow, 0, Vector2.Zero, 0.7f, SpriteEffects.None, 0);
                        if (alreadyInstalled)
                        {
                            sb.DrawString(Gloable.parent.FontPack.GameFont, "Install", new Vector2(menuBikeOffset + (menuBikeWidth * i) + 45, 445), Color.Gray, 0, Vector2.Zero, 0.9f, SpriteEffects.None, 0);
                        }
                        else
                        {
                            sb.DrawString(Gloable.parent.FontPack.GameFont, "Install", new Vector2(menuBikeOffset + (menuBikeWidth * i) + 45, 445), Color.White, 0, Vector2.Zero, 0.9f, SpriteEffects.None, 0);
                        }
                    }
                    else
                    {
                        // With no tier owned, the button and label are drawn in dull greys to show
                        // that Install is not available.
                        sb.Draw(Button, new Vector2(menuBikeOffset + (menuBikeWidth * i) + 15, 445), null, Color.DarkGray, 0, Vector2.Zero, 0.7f, SpriteEffects.None, 0);
                        sb.DrawString(Gloable.parent.FontPack.GameFont, "Install", new Vector2(menuBikeOffset + (menuBikeWidth * i) + 45, 445), Color.LightGray, 0, Vector2.Zero, 0.9f, SpriteEffects.None, 0);
                    }

                    // The lower case (y offset +115) and the buy button only appear while fewer
                    // than three tiers are owned; at tier 3 nothing more is offered.
                    if (Gloable.parent.Player1.Stats.Vehicle_Upgrade_Tiers[current_Vehicle, i] < 3)
                    {

                        // The unlock level adds the vehicle's own requirement to the next tier's
                        // requirement. For example, a vehicle needing level 5 and a tier needing 2
                        // gives level 7.
                        int lvl = VehicleHandler.Vehicles[current_Vehicle].LvlRequired + UpgradeHandler.Upgrades[i].Tiers[tier].LvlRequired;
                        if (lvl <= Gloable.parent.Player1.Stats.lvl || Gloable.parent.Player1.Stats.RemoveLevelReq)
                        {
                            // The tier > 0 branch and the tier == 0 branch below draw the same
                            // next-tier preview, yellow buy button and credit cost. Each value
                            // comes from Tiers[tier], the tier that would be bought next.
                            if (tier > 0)
                            {
                                if (tier < 3)
                                { 
                                    string value = null;
                                    if (UpgradeHandler.Upgrades[i].type == UpgradeType.Handling)
                                    {
                                        value = UpgradeHandler.Upgrades[i].Tiers[tier].Value2.ToString();
                                    }
                                    else
                                    {
                                        value = (value1mult * UpgradeHandler.Upgrades[i].Tiers[tier].Value1).ToString();
                                    }
                                    int spritewidth = UpgradeHandler.Upgrades[i].Tiers[0].Sprite.Width + Gloable.parent.plusTexture.Width;

                                    int tier1offset = 75;
                                    sb.Draw(UpgradeHandler.Upgrades[i].Tiers[0].Sprite, new Vector2(menuBikeOffset + (menuBikeWidth * i) + tier1offset - spritewidth * 0.5f, 400+115), Color.Black);
                                    sb.Draw(Gloable.parent.plusTexture, new Vector2(menuBikeOffset + (menuBikeWidth * i) + tier1offset - spritewidth * 0.5f + 50, 405 + 115), Color.Black);

                                    sb.DrawString(Gloable.parent.FontPack.GameFont, value, new Vector2(menuBikeOffset + (menuBikeWidth * i) + tier1offset + spritewidth * 0.5f, 395+115), Color.Black);


                                    // The leading space pads the cost to the right, away from the
                                    // credit icon drawn at x + 50.
                                    value = " " + UpgradeHandler.Upgrades[i].Tiers[tier].Cost.ToString();
                                    sb.Draw(Button, new Vector2(menuBikeOffset + (menuBikeWidth * i) + 15, 560), null, Color.Yellow, 0, Vector2.Zero, 0.7f, SpriteEffects.None, 0);
                                    sb.DrawString(Gloable.parent.FontPack.GameFont, value, new Vector2(menuBikeOffset + (menuBikeWidth * i) + 110, 590), Color.White, 0, Gloable.parent.FontPack.GameFont.MeasureString(value) * 0.5f, 0.8f, SpriteEffects.None, 0);
                                    sb.Draw(CreditIcon, new Vector2(menuBikeOffset + (menuBikeWidth * i) + 50, 570), Color.White);
                                }
                            }
                            else
                            {
                                string value = null;
                                if (UpgradeHandler.Upgrades[i].type == UpgradeType.Handling)
                                {
                                    value = UpgradeHandler.Upgrades[i].Tiers[tier].Value2.ToString();
                                }
                                else
                                {
                                    value = (value1mult * UpgradeHandler.Upgrades[i].Tiers[tier].Value1).ToString();
                                }

                                int spritewidth = UpgradeHandler.Upgrades[i].Tiers[0].Sprite.Width + Gloable.parent.plusTexture.Width;

                                int tier1offset = 75;
                                sb.Draw(UpgradeHandler.Upgrades[i].Tiers[0].Sprite, new Vector2(menuBikeOffset + (menuBikeWidth * i) + tier1offset - spritewidth * 0.5f, 400+115), Color.Black);
                                sb.Draw(Gloable.parent.plusTexture, new Vector2(menuBikeOffset + (menuBikeWidth * i) + tier1offset - spritewidth * 0.5f + 50, 405 + 115), Color.Black);

                                sb.DrawString(Gloable.parent.FontPack.GameFont, value, new Vector2(menuBikeOffset + (menuBikeWidth * i) + tier1offset + spritewidth * 0.5f, 395 +115), Color.Black);

                                value = " " + UpgradeHandler.Upgrades[i].Tiers[tier].Cost.ToString();
                                sb.Draw(Button, new Vector2(menuBikeOffset + (menuBikeWidth * i) + 15, 560), null, Color.Yellow, 0, Vector2.Zero, 0.7f, SpriteEffects.None, 0);
                                sb.DrawString(Gloable.parent.FontPack.GameFont, value, new Vector2(menuBikeOffset + (menuBikeWidth * i) + 110, 590), Color.White, 0, Gloable.parent.FontPack.GameFont.MeasureString(value) * 0.5f, 0.8f, SpriteEffects.None, 0);
                                sb.Draw(CreditIcon, new Vector2(menuBikeOffset + (menuBikeWidth * i) + 50, 570), Color.White);
                            }
                        }
                        else
                        {
                            // When the next tier is above the player's level, the message names
                            // the combined level computed above. A tier of 0 says the whole
                            // upgrade is locked; a higher tier says only the next level is.
                            if (tier == 0)
                            {
                                string value = "This upgrade is locked";
                                sb.DrawString(Gloable.parent.FontPack.GameFont, value, new Vector2(menuBikeOffset + (menuBikeWidth * i) + 110, 540 ), Color.White, 0, Gloable.parent.FontPack.GameFont.MeasureString(value) * 0.5f, 0.8f, SpriteEffects.None, 0);

                                value = "until level " + lvl.ToString();
                                sb.DrawString(Gloable.parent.FontPack.GameFont, value, new Vector2(menuBikeOffset + (menuBikeWidth * i) + 110, 580), Color.White, 0, Gloable.parent.FontPack.GameFont.MeasureString(value) * 0.5f, 0.8f, SpriteEffects.None, 0);
                            }
                            else
                            {
                                string value = "The next level is";
                                sb.DrawString(Gloable.parent.FontPack.GameFont, value, new Vector2(menuBikeOffset + (menuBikeWidth * i) + 110, 540), Color.White, 0, Gloable.parent.FontPack.GameFont.MeasureString(value) * 0.5f, 0.8f, SpriteEffects.None, 0);

                                value = "locked until level " + lvl.ToString();
                                sb.DrawString(Gloable.parent.FontPack.GameFont, value, new Vector2(menuBikeOffset + (menuBikeWidth * i) + 110, 580), Color.White, 0, Gloable.parent.FontPack.GameFont.MeasureString(value) * 0.5f, 0.8f, SpriteEffects.None, 0);
                            }
                        }
                    }
                }

                // The star bars are drawn here exactly as in the vehicle-list mode, so the stats
                // panel looks the same in both modes.
                DrawStars(ref sb, UStarRatingAcc, StarColorYellow, new Vector2(480, 102), "Accleration", true);
                DrawStars(ref sb, UStarRatingTop, StarColorYellow, new Vector2(480, 135), "Top Speed", true);
                DrawStars(ref sb, UStarRatingHandling, StarColorYellow, new Vector2(480, 168), "Handling", true);
                DrawStars(ref sb, UStarRatingGrip, StarColorYellow, new Vector2(480, 202), "Grip", true);
                DrawStars(ref sb, UStarRatingBoost, StarColorYellow, new Vector2(480, 235), "Boost", true);

                DrawStars(ref sb, StarRatingAcc, StarColorRed, new Vector2(480, 102), "Accleration", false);
                DrawStars(ref sb, StarRatingTop, StarColorBlue, new Vector2(480, 135), "Top Speed", false);
                DrawStars(ref sb, StarRatingHandling, StarColorOrange, new Vector2(480, 168), "Handling", false);
                DrawStars(ref sb, StarRatingGrip, StarColorGreen, new Vector2(480, 202), "Grip", false);
                DrawStars(ref sb, StarRatingBoost, StarColorGold, new Vector2(480, 235), "Boost", false);
            }

            // The side bar is drawn after both modes and before the tutorial, so it covers the
            // menu content but stays under the overlay.
            DrawSideBar(ref sb);

            if (showUpgradeTutorial)
            {
                // The stretched dot texture at 80% black dims a centred 880 by 520 area behind the
                // tutorial text.
                sb.Draw(Gloable.parent.dottexture, new Rectangle(200, 100, 880, 520), Color.Black * 0.8f);
                sb.DrawString(Gloable.parent.FontPack.GameFontLarge, "Upgrades", new Vector2(640, 150), Color.White, 0, Gloable.parent.FontPack.GameFontLarge.MeasureString("Upgrades") * 0.5f, 1, SpriteEffects.None, 0);
                sb.DrawString(Gloable.parent.FontPack.GameFont, "Each vehicle can have up to 3 upgrades installed.\n\nClick on one of the slots next to the vehicle stats\nto see available upgrades.", new Vector2(240, 220), Color.White);
                sb.DrawString(Gloable.parent.FontPack.GameFont, "Tap The Screen To Continue", new Vector2(430, 520), Color.White);
            }

        }

        /// <summary>
        /// Slides the leaderboard board in while Leaderboards is the target menu and out otherwise.
        /// When the multiplayer menu is in the history, the board text defers to Multiplayer.
        /// </summary>
        private static void UpdateLeaderboards(float dt)
        {
            // The animator moves at 6 units per second and is clamped on the next call after it
            // crosses a bound. At dt = 1/60 it changes by 0.1 per frame, so it can briefly read
            // 1.05 before being set back to 1.
            if (TheNewMenu != MenuIdentifyer.Leaderboards)
            {
                if (whiteboardanimator <= 0)
                {
                    whiteboardanimator = 0;
                }
                else
                {
                    whiteboardanimator -= dt * 6f;
                }
            }
            else
            {
                if (whiteboardanimator >= 1)
                {
                    whiteboardanimator = 1;
                }
                else
                {
                    whiteboardanimator += dt * 6f;
                }
            }

            // With multiplayer in the menu history, only Multiplayer's board is refreshed and the
            // single-player board text is not touched.
            if (PreviousMenus.Contains(MenuIdentifyer.Multiplayer))
            {
                Multiplayer.UpdateLeaderboard();
                return ;
            }

            // The board key packs world, stage and level as world * 20 + stage * 5 + level. For
            // example, world 1, stage 2, level 3 gives 33. Keys stay distinct only while level is
            // 0 to 4 and stage is 0 to 3.
            LeaderBoards.UpdateBoardText(Current_World * 20 + Current_Stage * 5 + Current_Level);
        }

        private static void DrawLeaderboards(ref SpriteBatch sb, float xoff)
        {
            // The current stage is drawn first, so the board slides down over it.
            DrawCurrentStage(ref sb, xoff);

            // The board's top edge runs from y -700 (hidden above the screen) at animator 0 down
            // to y 0 at animator 1. Every element below is offset by the same yy so it moves with
            // the board.
            float yy = ClampLerp(-700, 0, whiteboardanimator);
            if (PreviousMenus.Contains(MenuIdentifyer.Multiplayer))
            {
                // In the multiplayer path the main menu is drawn again under the board, and the
                // title is a fixed "Leaderboard" instead of a level number.
                DrawMain(ref sb, xoff);
                sb.Draw(Leaderboards, new Vector2(350, yy), Color.White);
                Vector2 origin = Gloable.parent.FontPack.GameFontLarge.MeasureString("Leaderboard") * 0.5f;
                // The title uses a 0.06 radian rotation around its own centre, giving it a slight
                // tilt to match the board.
                sb.DrawString(Gloable.parent.FontPack.GameFontLarge,"Leaderboard", new Vector2(810, 85+ yy),Color.Black,0.06f,origin,1f,SpriteEffects.None,0);
            }
            else
            {
                sb.Draw(Leaderboards, new Vector2(350, yy), Color.White);
                // Current_Level is shown one-based, e.g. 0 is shown as "Level 1".
                Vector2 origin = Gloable.parent.FontPack.GameFontLarge.MeasureString("Level " + (1 + Current_Level).ToString()) * 0.5f;
                sb.DrawString(Gloable.parent.FontPack.GameFontLarge, "Level " + (1 + Current_Level).ToString(), new Vector2(780, 85 + yy), Color.Black, 0.06f, origin, 1f, SpriteEffects.None, 0);
            }
            

            

            // The side bar is drawn between the board and its contents, so the rank rows can
            // overlap it.
            DrawSideBar(ref sb);

            if (PreviousMenus.Contains(MenuIdentifyer.Multiplayer))
            {
                // Multiplayer's board content is given the same 800 by 430 area, shifted by yy,
                // that the single-player rows use. Returning here skips the header line and the
                // batch restart below.
                Multiplayer.DrawLeaderboard(new Rectangle(405, 220 + Convert.ToInt32(yy), 800, 430), ref sb);
                return ;
            }
            // Convert.ToInt32 rounds yy to the nearest whole pixel (ties to even), so the text
            // rows move in whole pixels while the board texture uses the exact float.
            sb.DrawString(Gloable.parent.FontPack.GameFont, "Rank     Name                                Score", new Vector2(420, 160 + Convert.ToInt32(yy)), Color.Black);
            // DrawBoardText is not given this batch, so the batch is ended first and begun again
            // afterwards. That keeps the caller's expectation of a begun batch. Begin() with no
            // arguments uses default render states for whatever is drawn after this method
            // returns.
            sb.End();
            // The key uses the same world * 20 + stage * 5 + level packing as UpdateLeaderboards,
            // so the rows drawn are the ones that were refreshed.
            LeaderBoards.DrawBoardText(new Rectangle(405, 220 + Convert.ToInt32(yy), 800, 430), Gloable.parent.FontPack.GameFont, Current_World * 20 + Current_Stage * 5 + Current_Level, Color.Black);
            sb.Begin();
        }
    }
}

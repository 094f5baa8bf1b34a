/*
 * Controls the player's mouse-driven sight and up to three weapons. Move maps the cursor into
 * field coordinates and clamps it. Shot fires the selected weapon on a left click when its
 * cooldown, energy and reload state allow, then ticks cooldowns and energy for every weapon. The
 * ShotType methods spawn bullets through GAME.PBulletAdd from launch points at y 500 toward the
 * sight. Damage lowers HP and can set the game-over state, and DrawSight and DrawStatus render the
 * sight, the HP gauge and the per-weapon gauges.
 */
using DxLibDLL;

namespace bit_sim
{
    class PLAYER
    {
        private int iＸ = 0;
        private int iＹ = 0;
        private int iタイプ = 0;

        private int iＨＰ = 0;

        private int i使用中武器 = 0;
        /// <summary>
        /// These per-weapon arrays have three entries, so IＰ武器最大数 must not exceed 3.
        /// </summary>
        private int[] iエネルギー = new int[3] { 0, 0, 0 };
        private int[] i射撃カウンタ = new int[3] { 0, 0, 0 };

        private bool[] b回復モード = new bool[3] { false, false, false };



        public int GetX()
        {
            return iＸ;
        }
        public int GetY()
        {
            return iＹ;
        }

        public void Init(int wiＸ, int wiＹ, int wiタイプ)
        {
            iタイプ = wiタイプ;

            iＸ = wiＸ;
            iＹ = wiＹ;

            iＨＰ = GAME.ptＰタイプ[iタイプ].iＨＰ;
            i使用中武器 = 0;

            for (int i = 0; i < GAME.IＰ武器最大数; i++)
            {
                iエネルギー[i] = GAME.IＰ武器最大エネルギー;
                // Each cooldown counter starts at its interval, so every weapon is ready on the
                // first frame.
                i射撃カウンタ[i] = GAME.ptＰタイプ[iタイプ].i射撃間隔[i];
                b回復モード[i] = false;
            }

        }
        public void Move()
        {

            DX.GetMousePoint(out iＸ, out iＹ);

            // Subtracting the map base turns screen coordinates into field coordinates, the same
            // space the bullets and the sight use.
            iＸ = iＸ - GAME.IマップベースＸ;
            iＹ = iＹ - GAME.IマップベースＹ;

            if (iＸ < 0) { iＸ = 0; }
            if (iＸ > GAME.I画面幅) { iＸ = GAME.I画面幅; }
            if (iＹ < 0) { iＹ = 0; }
            if (iＹ > GAME.I画面高) { iＹ = GAME.I画面高; }

        }
        public void Shot()
        {

            if ((DX.GetMouseInput() & DX.MOUSE_INPUT_LEFT) != 0)
            {
                // Firing needs the cooldown to have elapsed, enough energy for one shot, and, for
                // a 打切 weapon, that it is not in recovery.
                if ((i射撃カウンタ[i使用中武器] >= GAME.ptＰタイプ[iタイプ].i射撃間隔[i使用中武器]) &&
                    (iエネルギー[i使用中武器] >= GAME.ptＰタイプ[iタイプ].i必要ＥＮ[i使用中武器]) &&
                    ((GAME.ptＰタイプ[iタイプ].iリロードタイミング[i使用中武器] == GAME.Iリロード＿随時) || (b回復モード[i使用中武器] == false)))
                {
                    switch (GAME.ptＰタイプ[iタイプ].i武器[i使用中武器])
                    {
                        case 0: ShotType0(); break;
                        case 1: ShotType1(); break;
                        case 2: ShotType2(); break;
                        case 3: ShotType3(); break;
                        // Weapon 4 receives the energy from before this shot's cost is subtracted.
                        case 4: ShotType4(iエネルギー[i使用中武器]); break;
                        case 5: ShotType5(); break;
                        case 6: ShotType6(); break;
                        case 7: ShotType7(); break;
                    }

                    // The loop below raises the counter in the same call, so an interval of 5 lets
                    // the weapon fire once every 5 calls while the button is held.
                    i射撃カウンタ[i使用中武器] = 0;
                    iエネルギー[i使用中武器] -= GAME.ptＰタイプ[iタイプ].i必要ＥＮ[i使用中武器];

                    // A 打切 weapon that can no longer pay for a shot enters recovery and stays
                    // locked until it is fully refilled; for example, if the full gauge were 1000
                    // and a shot cost 300, it would fire three times, drop to 100, and wait.
                    if ((GAME.ptＰタイプ[iタイプ].iリロードタイミング[i使用中武器] == GAME.Iリロード＿打切) && (iエネルギー[i使用中武器] < GAME.ptＰタイプ[iタイプ].i必要ＥＮ[i使用中武器]))
                    {
                        b回復モード[i使用中武器] = true;
                    }



                }
            }



            for (int i = 0; i < GAME.IＰ武器最大数; i++)
            {

                if (i射撃カウンタ[i] < GAME.ptＰタイプ[iタイプ].i射撃間隔[i])
                {
                    i射撃カウンタ[i] = i射撃カウンタ[i] + 1;
                }


                // 随時 weapons regenerate every frame, even while firing, whereas 打切 weapons
                // regenerate only while in recovery.
                if ((GAME.ptＰタイプ[iタイプ].iリロードタイミング[i] == GAME.Iリロード＿随時) || (b回復モード[i] == true))
                {
                    iエネルギー[i] = iエネルギー[i] + GAME.ptＰタイプ[iタイプ].i回復ＥＮ[i];
                    if (iエネルギー[i] > GAME.IＰ武器最大エネルギー)
                    {
                        iエネルギー[i] = GAME.IＰ武器最大エネルギー;
                    }

                    // Recovery ends only at a full gauge, not as soon as a single shot becomes
                    // affordable.
                    if ((GAME.ptＰタイプ[iタイプ].iリロードタイミング[i] == GAME.Iリロード＿打切) && (iエネルギー[i] >= GAME.IＰ武器最大エネルギー))
                    {
                        b回復モード[i] = false;
                    }

                }
            }

        }

        private void ShotType0()
        {
            // Both bullets launch from (250, 500) and land 10 px above and below the sight.
            GAME.PBulletAdd(250, 500, iＸ, iＹ - 10, 0);
            GAME.PBulletAdd(250, 500, iＸ, iＹ + 10, 0);
        }

        private void ShotType1()
        {
            double d発射Ｘ = 0;
            double d目標Ｘ = 0;
            double d目標Ｙ = 0;

            for (int i = 0; i < 4; i++)
            {
                if (i < 2)
                {
                    // Launch x goes 170, 200, then 330, 300, giving two shots from each side.
                    d発射Ｘ = 170 + i * 30;
                }
                else
                {
                    d発射Ｘ = 330 - (i - 2) * 30;
                }

                // GetRand(50) returns 0 to 50, so each target lands up to 25 px to either side of
                // the sight.
                d目標Ｘ = iＸ + DX.GetRand(50) - 25;
                d目標Ｙ = iＹ + DX.GetRand(50) - 25;


                GAME.PBulletAdd(d発射Ｘ, 500, d目標Ｘ, d目標Ｙ, 1);

            }
        }

        private void ShotType2()
        {
            double d発射Ｘ = 0;
            double d目標Ｘ = 0;
            double d発射Ｘ増分 = 70;
            double d目標Ｘ増分 = 80;

            for (int i = 0; i < 6; i++)
            {
                // Six shots spread evenly: launch x 75 to 425, targets x 25 to 425 along the sight's
                // row.
                d発射Ｘ = 75 + i * d発射Ｘ増分;
                d目標Ｘ = 25 + i * d目標Ｘ増分;

                GAME.PBulletAdd(d発射Ｘ, 500, d目標Ｘ, iＹ, 2);

            }

        }

        private void ShotType3()
        {
            GAME.PBulletAdd(250, 500, iＸ, iＹ, 3);
        }

        private void ShotType4(int wi残エネルギー)
        {
            double d発射Ｘ = 0;

            // Above half energy the shot launches from x 100, otherwise from x 400, so the weapon
            // behaves differently as it drains.
            if (wi残エネルギー > 500)
            {
                d発射Ｘ = 100;
            }
            else
            {
                d発射Ｘ = 400;
            }


            GAME.PBulletAdd(d発射Ｘ, 500, iＸ, iＹ, 4);
        }

        private void ShotType5()
        {
            double d目標Ｘ = 0;
            double d目標Ｙ = 0;

            for (int i = 0; i < 3; i++)
            {

                // All three bullets launch from (100, 500) and land up to 30 px around the sight.
                d目標Ｘ = iＸ + DX.GetRand(60) - 30;
                d目標Ｙ = iＹ + DX.GetRand(60) - 30;


                GAME.PBulletAdd(100, 500, d目標Ｘ, d目標Ｙ, 5);

            }
        }

        private void ShotType6()
        {
            double d発射Ｘ = 0;
            double d目標Ｘ = 0;
            double d目標Ｙ = 0;

            for (int i = 0; i < 4; i++)
            {
                if (i < 2)
                {
                    // Two bullets leave from x 170 and two from x 330, each aimed up to 50 px from
                    // the sight.
                    d発射Ｘ = 170;
                }
                else
                {
                    d発射Ｘ = 330;
                }

                d目標Ｘ = iＸ + DX.GetRand(100) - 50;
                d目標Ｙ = iＹ + DX.GetRand(100) - 50;


                GAME.PBulletAdd(d発射Ｘ, 500, d目標Ｘ, d目標Ｙ, 6);

            }
        }

        private void ShotType7()
        {
            GAME.PBulletAdd(450, 500, iＸ, iＹ, 7);
        }



        public void WeaponChange(int i新武器)
        {
            // A slot whose weapon id is -1 is empty, so a request to select it is ignored.
            if (GAME.ptＰタイプ[iタイプ].i武器[i新武器] != -1)
            {
                i使用中武器 = i新武器;
            }
        }



        public void Damage(int iダメージ)
        {

            iＨＰ = iＨＰ - iダメージ;

            // HP is clamped at 0 and sets the game-over state; the damage sound is flagged even
            // on the killing hit.
            if (iＨＰ <= 0)
            {
                iＨＰ = 0;
                GAME.iゲーム状態 = GAME.I状態＿ゲームオーバー;
            }
            GAME.seＳＥ.FlagOn(GAME.IＳＥ＿Ｐダメージ);

        }


        public void DrawSight()
        {
            // The sight graphic is drawn centred on the cursor: the -25 offsets are half the
            // sprite size.
            DX.DrawGraph(GAME.IマップベースＸ + iＸ - 25, GAME.IマップベースＹ + iＹ - 25, GAME.i汎用ＧＨ[GAME.IＧＨ汎＿照準], DX.TRUE);
        }

        public void DrawStatus()
        {

            int i;


            // The HP gauge is cropped to 150 * HP / max HP pixels using integer division; for
            // example, 50 of 200 HP gives 37 px.
            DX.DrawRectGraph(620, 260, 0, 0, 150 * iＨＰ / GAME.ptＰタイプ[iタイプ].iＨＰ, 10, GAME.i汎用ＧＨ[GAME.IＧＨ汎＿パワーゲージ], DX.FALSE, DX.FALSE);

            GAME.NumDraw(iＨＰ, 700, 240, 3, false);

            //使用中武器マーカー
            DX.DrawGraph(575, 348 + i使用中武器 * 80, GAME.i汎用ＧＨ[GAME.IＧＨ汎＿Ｃウェポン], DX.TRUE);


            // Each slot takes an 80 px row: the name at y 350, the shot count at 370 and the
            // energy gauge at 390, each moved down by the slot number times 80.
            for (int j = 0; j < GAME.IＰ武器最大数; j++)
            {
                if (GAME.ptＰタイプ[iタイプ].i武器[j] != -1)
                {

                    DX.DrawString(580, (350 + (j * 80)), GAME.ptＰタイプ[iタイプ].s武器名称[j], DX.GetColor(255, 255, 255));

                    DX.DrawRectGraph(620, 390 + j * 80, 0, 0, 150 * iエネルギー[j] / GAME.IＰ武器最大エネルギー, 10, GAME.i汎用ＧＨ[GAME.IＧＨ汎＿パワーゲージ], DX.FALSE, DX.FALSE);


                    // The count shows how many shots the energy can pay for, for example 1000 /
                    // 300 = 3. It reads 0 while a 打切 weapon is recovering, because the weapon
                    // cannot fire then.
                    if ((GAME.ptＰタイプ[iタイプ].iリロードタイミング[j] == GAME.Iリロード＿打切) && (b回復モード[j] == true))
                    {
                        i = 0;
                    }
                    else
                    {
                        i = iエネルギー[j] / GAME.ptＰタイプ[iタイプ].i必要ＥＮ[j];
                    }

                    GAME.NumDraw(i, 700, (370 + j * 80), 3, false);
                }
            }


        }




    }
}

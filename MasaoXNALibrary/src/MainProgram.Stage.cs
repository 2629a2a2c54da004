/*
 * Builds the playable stage grid and its objects from per-stage source data, and also keeps the
 * score with its extra-life thresholds and a 32-step cyclic game counter. makeStage first resets
 * fmap, then walks the stage's source cells one by one. For each cell it turns the code into a
 * layer-0 tile number, spawns yuka, hatena, enemy or boss objects, or sets the co_my start point,
 * then copies layer 1 and finally walls every map edge with tile 21. It reads stage,
 * kinoko_1up_skf and several tdb values, so these must be set before it runs. addScore and
 * moveGameCounter only update shared fields that other code reads.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;

namespace MasaoXNALibrary
{
    partial class MainProgram
    {
        /// <summary>
        /// Source cell (i, j) of the current stage lands on map cell (i + 1, j + 10), and on pixel
        /// (i * 32 + 32, j * 32 + 320), which is that map cell times 32. For example, source (0, 0)
        /// becomes map cell (1, 10) at pixel (32, 320). setYuka, setEnemy and setBoss take pixel
        /// coordinates, while setHatena takes map-cell coordinates.
        /// </summary>
        void makeStage()
        {
            // initMapdata must run first: every later write lands on top of what it leaves, and
            // cells whose code yields no tile keep its value.
            fmap.initMapdata();
            fmap.setViewPosition(0, 0);
            // These assignments come after setViewPosition(0, 0), so whatever that call put in
            // view_x and view_y is replaced by 32 and 800.
            fmap.view_x = 32;
            fmap.view_y = 800;
            // Source rows 0..29 land on map rows 10..39, and row 39 spans pixels 1248..1279, so
            // 1280 is the first pixel row below the stage.
            this.miss_y = 1280;
            // Rows are the outer loop and columns the inner one. Because of this, when cell i is
            // handled in a row, the map cell to its left in that row has already been written, and
            // the tile-4 carry checks below depend on that.
            for (int j = 0; j <= 29; j++)
            {
                // 180 source columns, 0..179, fill map columns 1..180.
                for (int i = 0; i <= 179; i++)
                {
                    // stage is 1-based, so stage - 1 selects the slice, and index 0 is the layer
                    // that decides tiles and objects.
                    int code = tdb.mb_map_data[i, j, 0, stage - 1];
                    // d2 stays 0 unless a branch sets it, and 0 means layer 0 of this map cell is
                    // left as initMapdata set it.
                    int d2 = 0;
                    if (code >= 1 && code <= 10)
                    {
                        // Codes 1..10 map straight onto tiles 20..29; for example, code 1 gives 20
                        // and code 10 gives 29.
                        d2 = code - 1 + 20;
                    }
                    else if (code == 11)
                    {
                        // Codes 11..18 are a fixed lookup to single tile numbers, in no arithmetic
                        // order.
                        d2 = 5;
                    }
                    else if (code == 12)
                    {
                        d2 = 6;
                    }
                    else if (code == 13)
                    {
                        d2 = 1;
                    }
                    else if (code == 14)
                    {
                        d2 = 2;
                    }
                    else if (code == 15)
                    {
                        d2 = 3;
                    }
                    else if (code == 16)
                    {
                        d2 = 9;
                    }
                    else if (code == 17)
                    {
                        d2 = 8;
                    }
                    else if (code == 18)
                    {
                        d2 = 7;
                    }
                    else if (code == 19)
                    {
                        // A yuka with variant 500 is placed at the cell's pixel position, and no
                        // tile is set for it unless the carry check below matches.
                        setYuka(500, i * 32 + 32, j * 32 + 320);
                        // The column index i + 1 - 1 is map column i, the cell just left of this
                        // one, already written earlier in this row. If it holds tile 4, this cell
                        // gets 4 too, so a run of tile 4 continues rightward under objects. For i
                        // = 0 it reads map column 0 as initMapdata left it, because the border is
                        // drawn only after the loops.
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 20)
                    {
                        // Code 20 is a plain tile with no object.
                        d2 = 69;
                    }
                    else if (code == 21)
                    {
                        // Codes 21..30 all give tile 40 and differ only in the hatena variant,
                        // 1000 + 100 * (code - 21); for example, code 25 gives 1400.
                        d2 = 40;
                        // setHatena gets map-cell coordinates (i + 1, j + 10), not pixels, unlike
                        // the setYuka and setEnemy calls.
                        setHatena(1000, i + 1, j + 10);
                    }
                    else if (code == 22)
                    {
                        d2 = 40;
                        setHatena(1100, i + 1, j + 10);
                    }
                    else if (code == 23)
                    {
                        d2 = 40;
                        setHatena(1200, i + 1, j + 10);
                    }
                    else if (code == 24)
                    {
                        d2 = 40;
                        setHatena(1300, i + 1, j + 10);
                    }
                    else if (code == 25)
                    {
                        d2 = 40;
                        setHatena(1400, i + 1, j + 10);
                    }
                    else if (code == 26)
                    {
                        d2 = 40;
                        setHatena(1500, i + 1, j + 10);
                    }
                    else if (code == 27)
                    {
                        d2 = 40;
                        setHatena(1600, i + 1, j + 10);
                    }
                    else if (code == 28)
                    {
                        d2 = 40;
                        setHatena(1700, i + 1, j + 10);
                    }
                    else if (code == 29)
                    {
                        d2 = 40;
                        setHatena(1800, i + 1, j + 10);
                    }
                    else if (code == 30)
                    {
                        d2 = 40;
                        setHatena(1900, i + 1, j + 10);
                    }
                    else if (code == 31)
                    {
                        // Code 31 depends on kinoko_1up_skf: when true it becomes tile 40 with
                        // hatena variant 2000; when false it becomes tile 41 and no hatena is
                        // created.
                        if (this.kinoko_1up_skf)
                        {
                            d2 = 40;
                            setHatena(2000, i + 1, j + 10);
                        }
                        else
                        {
                            d2 = 41;
                        }
                    }
                    else if (code == 32)
                    {
                        // The configured type picks the yuka variant. Types 2..7 map to the same
                        // variants for codes 32, 33 and 34; any other value, including 0, 1 or
                        // anything above 7, falls to the per-code default.
                        int d4 = tdb.getValueInt("ugokuyuka1_type");
                        if (d4 == 2)
                        {
                            setYuka(1300, i * 32 + 32, j * 32 + 320);
                        }
                        else if (d4 == 3)
                        {
                            setYuka(1310, i * 32 + 32, j * 32 + 320);
                        }
                        else if (d4 == 4)
                        {
                            setYuka(1400, i * 32 + 32, j * 32 + 320);
                        }
                        else if (d4 == 5)
                        {
                            setYuka(1401, i * 32 + 32, j * 32 + 320);
                        }
                        else if (d4 == 6)
                        {
                            setYuka(1500, i * 32 + 32, j * 32 + 320);
                        }
                        else if (d4 == 7)
                        {
                            setYuka(1600, i * 32 + 32, j * 32 + 320);
                        }
                        else
                        {
                            // The default for code 32 is variant 1100.
                            setYuka(1100, i * 32 + 32, j * 32 + 320);
                        }
                        // Moving-yuka cells also continue a tile-4 run from the left neighbour, so
                        // a run is not broken by the object.
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 33)
                    {
                        // Same type table as code 32, read from a separate setting; only the
                        // default variant differs.
                        int d4 = tdb.getValueInt("ugokuyuka2_type");
                        if (d4 == 2)
                        {
                            setYuka(1300, i * 32 + 32, j * 32 + 320);
                        }
                        else if (d4 == 3)
                        {
                            setYuka(1310, i * 32 + 32, j * 32 + 320);
                        }
                        else if (d4 == 4)
                        {
                            setYuka(1400, i * 32 + 32, j * 32 + 320);
                        }
                        else if (d4 == 5)
                        {
                            setYuka(1401, i * 32 + 32, j * 32 + 320);
                        }
                        else if (d4 == 6)
                        {
                            setYuka(1500, i * 32 + 32, j * 32 + 320);
                        }
                        else if (d4 == 7)
                        {
                            setYuka(1600, i * 32 + 32, j * 32 + 320);
                        }
                        else
                        {
                            // The default for code 33 is variant 1200.
                            setYuka(1200, i * 32 + 32, j * 32 + 320);
                        }
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 34)
                    {
                        // Same type table again, read from its own setting.
                        int d4 = tdb.getValueInt("ugokuyuka3_type");
                        if (d4 == 2)
                        {
                            setYuka(1300, i * 32 + 32, j * 32 + 320);
                        }
                        else if (d4 == 3)
                        {
                            setYuka(1310, i * 32 + 32, j * 32 + 320);
                        }
                        else if (d4 == 4)
                        {
                            setYuka(1400, i * 32 + 32, j * 32 + 320);
                        }
                        else if (d4 == 5)
                        {
                            setYuka(1401, i * 32 + 32, j * 32 + 320);
                        }
                        else if (d4 == 6)
                        {
                            setYuka(1500, i * 32 + 32, j * 32 + 320);
                        }
                        else if (d4 == 7)
                        {
                            setYuka(1600, i * 32 + 32, j * 32 + 320);
                        }
                        else
                        {
                            // The default for code 34 places two yuka objects, variants 1210 and
                            // 1220, at the same pixel position.
                            setYuka(1210, i * 32 + 32, j * 32 + 320);
                            setYuka(1220, i * 32 + 32, j * 32 + 320);
                        }
                        if (fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 35)
                    {
                        // Code 35 places a yuka with variant 1000, with the usual tile-4 carry.
                        setYuka(1000, i * 32 + 32, j * 32 + 320);
                        if (fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 36)
                    {
                        // Codes 36..39 place a yuka but never set d2, so the cell keeps
                        // initMapdata's layer-0 value. A tile-4 run to the left does not continue
                        // into it, and a cell to its right sees this initMapdata value in its own
                        // carry check.
                        setYuka(700, i * 32 + 32, j * 32 + 320);
                    }
                    else if (code == 37)
                    {
                        setYuka(710, i * 32 + 32, j * 32 + 320);
                    }
                    else if (code == 38)
                    {
                        setYuka(720, i * 32 + 32, j * 32 + 320);
                    }
                    else if (code == 39)
                    {
                        setYuka(730, i * 32 + 32, j * 32 + 320);
                    }
                    else if (code == 40)
                    {
                        // Codes 40 and 41 always give tile 50, whatever the left neighbour holds,
                        // so here no tile-4 carry applies.
                        setYuka(800, i * 32 + 32, j * 32 + 320);
                        d2 = 50;
                    }
                    else if (code == 41)
                    {
                        setYuka(810, i * 32 + 32, j * 32 + 320);
                        d2 = 50;
                    }
                    else if (code == 42)
                    {
                        // Codes 42..45 place yuka variants 600, 610, 620 and 630, each with the
                        // tile-4 carry.
                        setYuka(600, i * 32 + 32, j * 32 + 320);
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 43)
                    {
                        setYuka(610, i * 32 + 32, j * 32 + 320);
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 44)
                    {
                        setYuka(620, i * 32 + 32, j * 32 + 320);
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 45)
                    {
                        setYuka(630, i * 32 + 32, j * 32 + 320);
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 46)
                    {
                        // Codes 46 and 47 are plain tiles 15 and 10 with no object.
                        d2 = 15;
                    }
                    else if (code == 47)
                    {
                        d2 = 10;
                    }
                    else if (code == 48)
                    {
                        // Code 48 sets the co_my start position and writes no tile. If several
                        // cells hold 48, the last one in scan order wins, that is the highest row
                        // and, within it, the highest column.
                        this.co_my.x = i * 32 + 32;
                        this.co_my.y = j * 32 + 320;
                    }
                    else if (code == 49)
                    {
                        // Codes 49..60 each spawn enemies at the cell's pixel position and keep
                        // the tile-4 carry.
                        setEnemy(1000, i * 32 + 32, j * 32 + 320);
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 50)
                    {
                        setEnemy(1100, i * 32 + 32, j * 32 + 320);
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 51)
                    {
                        // Code 51 spawns three enemies, variants 1100, 1101 and 1102, stacked on
                        // the same pixel position.
                        setEnemy(1100, i * 32 + 32, j * 32 + 320);
                        setEnemy(1101, i * 32 + 32, j * 32 + 320);
                        setEnemy(1102, i * 32 + 32, j * 32 + 320);
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 52)
                    {
                        setEnemy(1200, i * 32 + 32, j * 32 + 320);
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 53)
                    {
                        setEnemy(1300, i * 32 + 32, j * 32 + 320);
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 54)
                    {
                        // Code 54 likewise stacks variants 1300, 1301 and 1302 on one spot.
                        setEnemy(1300, i * 32 + 32, j * 32 + 320);
                        setEnemy(1301, i * 32 + 32, j * 32 + 320);
                        setEnemy(1302, i * 32 + 32, j * 32 + 320);
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 55)
                    {
                        setEnemy(1400, i * 32 + 32, j * 32 + 320);
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 56)
                    {
                        setEnemy(1500, i * 32 + 32, j * 32 + 320);
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 57)
                    {
                        setEnemy(1600, i * 32 + 32, j * 32 + 320);
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 58)
                    {
                        setEnemy(1700, i * 32 + 32, j * 32 + 320);
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 59)
                    {
                        // Only a setting value of exactly 2 selects variant 1810; any other value
                        // gives 1800.
                        if (tdb.getValueInt("yachamo_kf") == 2)
                        {
                            setEnemy(1810, i * 32 + 32, j * 32 + 320);
                        }
                        else
                        {
                            setEnemy(1800, i * 32 + 32, j * 32 + 320);
                        }
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 60)
                    {
                        setEnemy(1900, i * 32 + 32, j * 32 + 320);
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 61)
                    {
                        // Bosses are placed one tile higher than other objects; for example,
                        // source row j = 5 gives y = 480 - 32 = 448. Codes 61..63 pass boss
                        // numbers 1..3.
                        this.setBoss(1, i * 32 + 32, j * 32 + 320 - 32);
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 62)
                    {
                        this.setBoss(2, i * 32 + 32, j * 32 + 320 - 32);
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 63)
                    {
                        this.setBoss(3, i * 32 + 32, j * 32 + 320 - 32);
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 64)
                    {
                        // Code 64 writes tile 4 itself with no object, so it can start a run that
                        // later cells to the right carry on through their left-neighbour check.
                        d2 = 4;
                    }
                    else if (code == 65)
                    {
                        // Codes 65 and 66 always put tile 4 under their enemy, whether or not the
                        // left neighbour is 4.
                        setEnemy(3000, i * 32 + 32, j * 32 + 320);
                        d2 = 4;
                    }
                    else if (code == 66)
                    {
                        setEnemy(3100, i * 32 + 32, j * 32 + 320);
                        d2 = 4;
                    }
                    else if (code == 67)
                    {
                        // Code 67 spawns enemy variant 2000 and keeps the tile-4 carry.
                        this.setEnemy(2000, i * 32 + 32, j * 32 + 320);
                        if (fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 68)
                    {
                        // Codes 68 and 69 are plain tiles 18 and 19.
                        d2 = 18;
                    }
                    else if (code == 69)
                    {
                        d2 = 19;
                    }
                    else if (code == 70)
                    {
                        // Code 70 spawns enemy variant 5000 and keeps the tile-4 carry.
                        this.setEnemy(5000, i * 32 + 32, j * 32 + 320);
                        if (fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    else if (code == 71)
                    {
                        // Code 71 places nothing; it only carries a tile-4 run on from the left
                        // neighbour.
                        if (this.fmap.map_data[i + 1 - 1, j + 10, 0] == 4)
                        {
                            d2 = 4;
                        }
                    }
                    // Only positive results are written. Codes 0, codes above 71 and negative
                    // codes leave layer 0 untouched, but layer 1 below is still copied for them.
                    if (d2 > 0)
                    {
                        this.fmap.map_data[i + 1, j + 10, 0] = d2;
                    }
                    // Layer 1 is copied for every cell, zero included, so it always overwrites
                    // what initMapdata left in this area.
                    this.fmap.map_data[i + 1, j + 10, 1] = tdb.mb_map_data[i, j, 1, stage - 1];
                }
            }
            // The border is drawn after every cell has been placed, so tile 21 replaces whatever
            // the loops or initMapdata put on the outer rows and columns. Its extent comes from
            // fmap's own width and height, not from the 180 by 30 source size.
            for (int i = 0; i < fmap.map_width; i++)
            {
                this.fmap.map_data[i, 0, 0] = 21;
                this.fmap.map_data[i, fmap.map_height - 1, 0] = 21;
            }
            // The left and right edge columns are walled the same way; corner cells are written by
            // both loops with the same value.
            for (int j = 0; j < fmap.map_height; j++)
            {
                this.fmap.map_data[0, j, 0] = 21;
                this.fmap.map_data[fmap.map_width - 1, j, 0] = 21;
            }
        }

        /// <summary>
        /// Adds h1 to score, then checks two extra-life thresholds. Each threshold's flag is
        /// cleared when it is passed, so each grants at most one life until the flag is set true
        /// again. A negative h1 lowers score but never sets a cleared flag back.
        /// </summary>
        public void addScore(int h1)
        {
            this.score += h1;
            if (this.score_1up_1_f)
            {
                // The two checks are independent, so one large addition can cross both. For
                // example, with thresholds 10000 and 20000, adding 11000 to 9500 gives 20500,
                // clears both flags and raises my_left by 2.
                if (this.score >= this.config_score_1up_1)
                {
                    this.score_1up_1_f = false;
                    this.my_left++;
                }
            }
            if (this.score_1up_2_f)
            {
                if (this.score >= this.config_score_1up_2)
                {
                    this.score_1up_2_f = false;
                    this.my_left++;
                }
            }
        }

        /// <summary>
        /// Advances gc_32 through 0..31 and derives slower phases from it. gc_4 equals gc_32 / 8,
        /// so it runs 0..3 and holds each value for 8 calls. gc_2 is gc_4's low bit and gc_2s its
        /// high bit, so gc_2 flips every 8 calls and gc_2s every 16.
        /// </summary>
        public void moveGameCounter()
        {
            this.gc_32++;
            // The wrap happens after the increment, so a call made with 31 lands on 0. The step
            // from 0 back to 0 never occurs while gc_32 stays within range.
            if (this.gc_32 > 31)
            {
                this.gc_32 = 0;
            }
            switch (this.gc_32)
            {
                // draw_cancle_reset_f is set true only in step 0, once every 32 calls, and this
                // method never clears it.
                case 0:
                    this.gc_2 = 0;
                    this.gc_2s = 0;
                    this.gc_4 = 0;
                    this.draw_cancle_reset_f = true;
                    break;
                case 1:
                    this.gc_2 = 0;
                    this.gc_2s = 0;
                    this.gc_4 = 0;
                    break;
                case 2:
                    this.gc_2 = 0;
                    this.gc_2s = 0;
                    this.gc_4 = 0;
                    break;
                case 3:
                    this.gc_2 = 0;
                    this.gc_2s = 0;
                    this.gc_4 = 0;
                    break;
                case 4:
                    this.gc_2 = 0;
                    this.gc_2s = 0;
                    this.gc_4 = 0;
                    break;
                case 5:
                    this.gc_2 = 0;
                    this.gc_2s = 0;
                    this.gc_4 = 0;
                    break;
                case 6:
                    this.gc_2 = 0;
                    this.gc_2s = 0;
                    this.gc_4 = 0;
                    break;
                case 7:
                    this.gc_2 = 0;
                    this.gc_2s = 0;
                    this.gc_4 = 0;
                    break;
                // Steps 8..15 give gc_4 1; for example, at 11, gc_2 is 1 and gc_2s is 0.
                case 8:
                    this.gc_2 = 1;
                    this.gc_2s = 0;
                    this.gc_4 = 1;
                    break;
                case 9:
                    this.gc_2 = 1;
                    this.gc_2s = 0;
                    this.gc_4 = 1;
                    break;
                case 10:
                    this.gc_2 = 1;
                    this.gc_2s = 0;
                    this.gc_4 = 1;
                    break;
                case 11:
                    this.gc_2 = 1;
                    this.gc_2s = 0;
                    this.gc_4 = 1;
                    break;
                case 12:
                    this.gc_2 = 1;
                    this.gc_2s = 0;
                    this.gc_4 = 1;
                    break;
                case 13:
                    this.gc_2 = 1;
                    this.gc_2s = 0;
                    this.gc_4 = 1;
                    break;
                case 14:
                    this.gc_2 = 1;
                    this.gc_2s = 0;
                    this.gc_4 = 1;
                    break;
                case 15:
                    this.gc_2 = 1;
                    this.gc_2s = 0;
                    this.gc_4 = 1;
                    break;
                // Steps 16..23 give gc_4 2; for example, at 19, gc_2 is 0 and gc_2s is 1.
                case 16:
                    this.gc_2 = 0;
                    this.gc_2s = 1;
                    this.gc_4 = 2;
                    break;
                case 17:
                    this.gc_2 = 0;
                    this.gc_2s = 1;
                    this.gc_4 = 2;
                    break;
                case 18:
                    this.gc_2 = 0;
                    this.gc_2s = 1;
                    this.gc_4 = 2;
                    break;
                case 19:
                    this.gc_2 = 0;
                    this.gc_2s = 1;
                    this.gc_4 = 2;
                    break;
                case 20:
                    this.gc_2 = 0;
                    this.gc_2s = 1;
                    this.gc_4 = 2;
                    break;
                case 21:
                    this.gc_2 = 0;
                    this.gc_2s = 1;
                    this.gc_4 = 2;
                    break;
                case 22:
                    this.gc_2 = 0;
                    this.gc_2s = 1;
                    this.gc_4 = 2;
                    break;
                case 23:
                    this.gc_2 = 0;
                    this.gc_2s = 1;
                    this.gc_4 = 2;
                    break;
                // Steps 24..31 give gc_4 3, with both gc_2 and gc_2s equal to 1.
                case 24:
                    this.gc_2 = 1;
                    this.gc_2s = 1;
                    this.gc_4 = 3;
                    break;
                case 25:
                    this.gc_2 = 1;
                    this.gc_2s = 1;
                    this.gc_4 = 3;
                    break;
                case 26:
                    this.gc_2 = 1;
                    this.gc_2s = 1;
                    this.gc_4 = 3;
                    break;
                case 27:
                    this.gc_2 = 1;
                    this.gc_2s = 1;
                    this.gc_4 = 3;
                    break;
                case 28:
                    this.gc_2 = 1;
                    this.gc_2s = 1;
                    this.gc_4 = 3;
                    break;
                case 29:
                    this.gc_2 = 1;
                    this.gc_2s = 1;
                    this.gc_4 = 3;
                    break;
                case 30:
                    this.gc_2 = 1;
                    this.gc_2s = 1;
                    this.gc_4 = 3;
                    break;
                case 31:
                    this.gc_2 = 1;
                    this.gc_2s = 1;
                    this.gc_4 = 3;
                    break;
                // Reached only if gc_32 is negative after the increment, and then gc_2, gc_2s and
                // gc_4 keep their previous values.
                default:
                    break;
            }
        }
    }
}

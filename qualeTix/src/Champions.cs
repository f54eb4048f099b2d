/*
 * Builds a fixed, in-memory catalog of champions, each with an ordered list of skins, and exposes
 * it through the public List field. The constructor creates every Champion and Skin by hand. For
 * each skin it fills Files with relative asset paths, and it sets Image and Background by joining
 * LoLPath, imgPath and a literal image file name. A skin becomes part of the catalog only when it
 * is added to its champion's Skins, and a champion only when it is added to List.
 * Champion.Selected is an index into Skins, and the trailing number in each skin's image names
 * matches that index.
 */
using System;
using System.Collections.Generic;

namespace qualeTix
{
    /// <summary>
    /// Holds the whole catalog and has no behaviour beyond its constructor, so every entry exists
    /// as soon as an instance is created and nothing is loaded later.
    /// </summary>
    public class Champions
    {
        /// <summary>
        /// Champions appear here in the order they are added below: Akali, Ashe, Draven,
        /// Blitzcrank, Singed, Thresh, six in all. The field is public and writable, so callers can
        /// reorder or replace entries after construction.
        /// </summary>
        public List<Champion> List;

        /// <summary>
        /// LoLPath and imgPath are joined with plain string concatenation and no separator is
        /// inserted, so the caller must give each one its own trailing separator or the image paths
        /// run together.
        /// </summary>
        public Champions(string LoLPath, string imgPath, string particles)
        {
            // The list must exist before the first List.Add further down; if this line moved below
            // one, construction would throw a NullReferenceException.
            List = new List<Champion>();
            // The second argument is the champion's Name and matches the prefix of the image file
            // names below, but those names are literal strings, so renaming Name does not change
            // them.
            Champion cPatch = new Champion("暗影之拳-阿卡丽", "Akali");
            cPatch.New = false;
            // The first skin added to a champion lands at Skins index 0, which is also the default
            // value of Champion.Selected.
            Skin sKin = new Skin("暗影之拳");
            // File entries are relative paths and are not combined with LoLPath or imgPath here;
            // whatever reads Files decides which folder they are relative to.
            sKin.Files.Add("AkaliLoadScreen.dds");
            sKin.Files.Add("akali.dds");
            sKin.Files.Add("Akali.skl");
            sKin.Files.Add("Akali.skn");
            // Verbatim strings keep the backslash as a literal Windows path separator, so
            // Animations\ names a subfolder beside the model files.
            sKin.Files.Add(@"Animations\Akali_Attack1.anm");
            sKin.Files.Add(@"Animations\Akali_Attack2.anm");
            sKin.Files.Add(@"Animations\akali_channel.anm");
            sKin.Files.Add(@"Animations\akali_channel_windup.anm");
            sKin.Files.Add(@"Animations\Akali_Crit.anm");
            sKin.Files.Add(@"Animations\Akali_Dance.anm");
            sKin.Files.Add(@"Animations\Akali_Death.anm");
            sKin.Files.Add(@"Animations\Akali_Idle1.anm");
            sKin.Files.Add(@"Animations\Akali_Idle2.anm");
            sKin.Files.Add(@"Animations\Akali_Idle3.anm");
            sKin.Files.Add(@"Animations\Akali_Laugh.anm");
            sKin.Files.Add(@"Animations\Akali_Run.anm");
            sKin.Files.Add(@"Animations\Akali_Run_sneak.anm");
            sKin.Files.Add(@"Animations\Akali_Spell1.anm");
            sKin.Files.Add(@"Animations\Akali_Spell3.anm");
            sKin.Files.Add(@"Animations\Akali_Spell4.anm");
            sKin.Files.Add(@"Animations\Akali_Taunt.anm");
            // For example, LoLPath "D:\Game\" and imgPath "img\" give Image
            // "D:\Game\img\Akali_0.jpg". The _0 suffix matches this skin's index 0 in Skins.
            sKin.Image = LoLPath + imgPath + "Akali_0.jpg";
            sKin.Background = LoLPath + imgPath + "Akali_Splash_0.jpg";            
            // sKin is reused for the next skin right after this call, so every skin has to be
            // added here first; reassigning before the Add would drop the previous skin from the
            // catalog.
            cPatch.Skins.Add(sKin);
            // Second skin, index 1, matching the _1 suffix in its image names.
            sKin = new Skin("蜂刺");
            // This skin lists only a load screen and a texture and no model or animation files,
            // unlike the base skin above.
            sKin.Files.Add("AkaliLoadScreen_1.DDS");
            sKin.Files.Add("Akali_Yellow_TX_CM.dds");
            sKin.Image = LoLPath + imgPath + "Akali_1.jpg";
            sKin.Background = LoLPath + imgPath + "Akali_Splash_1.jpg";            
            cPatch.Skins.Add(sKin);
            sKin = new Skin("绯红");
            sKin.Files.Add("AkaliLoadScreen_2.DDS");
            sKin.Files.Add("Akali_Red_TX_CM.dds");
            sKin.Image = LoLPath + imgPath + "Akali_2.jpg";
            sKin.Background = LoLPath + imgPath + "Akali_Splash_2.jpg";
            cPatch.Skins.Add(sKin);
            // Along with its load screen and texture, this skin lists its own skeleton and mesh
            // pair (.skl and .skn) but no animations.
            sKin = new Skin("足球宝贝");
            sKin.Files.Add("AkaliLoadScreen_3.dds");
            sKin.Files.Add("Akali_Soccer_TX_CM.dds");
            sKin.Files.Add("Akali_soccer.skl");
            sKin.Files.Add("Akali_soccer.skn");
            sKin.Image = LoLPath + imgPath + "Akali_3.jpg";
            sKin.Background = LoLPath + imgPath + "Akali_Splash_3.jpg";
            cPatch.Skins.Add(sKin);
            sKin = new Skin("护士");
            sKin.Files.Add("AkaliLoadScreen_4.dds");
            sKin.Files.Add("akali_nurse_TX_CM.dds");
            sKin.Files.Add("Akali_nurse.skl");
            sKin.Files.Add("Akali_nurse.skn");
            sKin.Image = LoLPath + imgPath + "Akali_4.jpg";
            sKin.Background = LoLPath + imgPath + "Akali_Splash_4.jpg";
            cPatch.Skins.Add(sKin);
            sKin = new Skin("鬼武姬");
            sKin.Files.Add("AkaliLoadScreen_5.dds");
            sKin.Files.Add("akali_oni_TX_CM.dds");
            sKin.Files.Add("Akali_oni.skl");
            sKin.Files.Add("Akali_oni.skn");
            sKin.Image = LoLPath + imgPath + "Akali_5.jpg";
            sKin.Background = LoLPath + imgPath + "Akali_Splash_5.jpg";
            cPatch.Skins.Add(sKin);
            sKin = new Skin("银色之牙");
            sKin.Files.Add("AkaliLoadScreen_6.dds");
            sKin.Files.Add("Akali_mercenary_TX_CM.dds");
            sKin.Files.Add("Akali_mercenary.skl");
            sKin.Files.Add("Akali_mercenary.skn");
            sKin.Image = LoLPath + imgPath + "Akali_6.jpg";
            sKin.Background = LoLPath + imgPath + "Akali_Splash_6.jpg";
            cPatch.Skins.Add(sKin);
            // The finished champion has to be added before cPatch is pointed at a new Champion on
            // the next line, for the same reason as the sKin reuse; Akali leaves here with seven
            // skins.
            List.Add(cPatch);

            // Unlike Akali, Ashe's files are grouped in per-skin folders: Skins\Base for index 0
            // and Skins\SkinNN for the others, where NN matches the skin's index in Skins.
            cPatch = new Champion("寒冰射手-艾希", "Ashe");
            cPatch.New = false;
            // The base skin lists model, texture, skeleton and a full set of animations, all under
            // Skins\Base.
            sKin = new Skin("寒冰射手");
            sKin.Files.Add(@"Skins\Base\AsheLoadScreen.dds");
            sKin.Files.Add(@"Skins\Base\ashe_base_2011_TX_CM.dds");
            sKin.Files.Add(@"Skins\Base\Ashe.skl");
            sKin.Files.Add(@"Skins\Base\Ashe.skn");
            sKin.Files.Add(@"Skins\Base\Animations\Ashe_run.anm");
            sKin.Files.Add(@"Skins\Base\Animations\ashe_attack1.anm");
            sKin.Files.Add(@"Skins\Base\Animations\ashe_channel.anm");
            sKin.Files.Add(@"Skins\Base\Animations\ashe_dance1.anm");
            sKin.Files.Add(@"Skins\Base\Animations\ashe_death.anm");
            sKin.Files.Add(@"Skins\Base\Animations\ashe_idle1.anm");
            sKin.Files.Add(@"Skins\Base\Animations\ashe_idle2.anm");
            sKin.Files.Add(@"Skins\Base\Animations\ashe_idle3.anm");
            sKin.Files.Add(@"Skins\Base\Animations\ashe_idle4.anm");
            sKin.Files.Add(@"Skins\Base\Animations\ashe_idle5.anm");
            sKin.Files.Add(@"Skins\Base\Animations\ashe_joke.anm");
            sKin.Files.Add(@"Skins\Base\Animations\ashe_laugh.anm");
            sKin.Files.Add(@"Skins\Base\Animations\ashe_spell1.anm");
            sKin.Files.Add(@"Skins\Base\Animations\ashe_spell2.anm");
            sKin.Files.Add(@"Skins\Base\Animations\ashe_taunt.anm");
            sKin.Files.Add(@"");
            sKin.Image = LoLPath + imgPath + "Ashe_0.jpg";
            sKin.Background = LoLPath + imgPath + "Ashe_Splash_0.jpg";
            cPatch.Skins.Add(sKin);
            // Index 1, so its files sit under Skins\Skin01 and its images end in _1.
            sKin = new Skin("极地女神");
            sKin.Files.Add(@"Skins\Skin01\AsheLoadScreen_1.dds");
            sKin.Files.Add(@"Skins\Skin01\ashe_freljord_2012_TX_CM.dds");
            sKin.Image = LoLPath + imgPath + "Ashe_1.jpg";
            sKin.Background = LoLPath + imgPath + "Ashe_Splash_1.jpg";
            cPatch.Skins.Add(sKin);
            sKin = new Skin("丛林侠盗");
            sKin.Files.Add(@"Skins\Skin02\asheloadscreen_2.dds");
            sKin.Files.Add(@"Skins\Skin02\ashe_sherwoodforest_2012_TX_CM.dds");
            sKin.Image = LoLPath + imgPath + "Ashe_2.jpg";
            sKin.Background = LoLPath + imgPath + "Ashe_Splash_2.jpg";
            cPatch.Skins.Add(sKin);
            sKin = new Skin("勇敢的心");
            sKin.Files.Add(@"Skins\Skin03\AsheLoadScreen_3.dds");
            sKin.Files.Add(@"Skins\Skin03\ashe_woadleader_2012_TX_CM.dds");
            sKin.Files.Add(@"Skins\Skin03\Ashe_Woadleader.skl");
            sKin.Files.Add(@"Skins\Skin03\Ashe_Woadleader.skn");
            sKin.Image = LoLPath + imgPath + "Ashe_3.jpg";
            sKin.Background = LoLPath + imgPath + "Ashe_Splash_3.jpg";
            cPatch.Skins.Add(sKin);
            // Index 4 repeats a full animation set under Skins\Skin04\Animations, with each name
            // prefixed by the skin's own model name.
            sKin = new Skin("女皇");
            sKin.Files.Add(@"Skins\Skin04\AsheLoadScreen_4.dds");
            sKin.Files.Add(@"Skins\Skin04\ashe_queen_2012_TX_CM.dds");
            sKin.Files.Add(@"Skins\Skin04\Ashe_queen.skl");
            sKin.Files.Add(@"Skins\Skin04\Ashe_queen.skn");
            sKin.Files.Add(@"Skins\Skin04\Animations\Ashe_queen_run.anm");
            sKin.Files.Add(@"Skins\Skin04\Animations\ashe_queen_ATTACK1.anm");
            sKin.Files.Add(@"Skins\Skin04\Animations\ashe_queen_channel.anm");
            sKin.Files.Add(@"Skins\Skin04\Animations\ashe_queen_DANCE1.anm");
            sKin.Files.Add(@"Skins\Skin04\Animations\ashe_queen_death.anm");
            sKin.Files.Add(@"Skins\Skin04\Animations\ashe_queen_Idle1.anm");
            sKin.Files.Add(@"Skins\Skin04\Animations\ashe_queen_Idle2.anm");
            sKin.Files.Add(@"Skins\Skin04\Animations\ashe_queen_Idle3.anm");
            sKin.Files.Add(@"Skins\Skin04\Animations\ashe_queen_Idle4.anm");
            sKin.Files.Add(@"Skins\Skin04\Animations\ashe_queen_Idle5.anm");
            sKin.Files.Add(@"Skins\Skin04\Animations\ashe_queen_joke.anm");
            sKin.Files.Add(@"Skins\Skin04\Animations\ashe_queen_laugh.anm");
            sKin.Files.Add(@"Skins\Skin04\Animations\ashe_queen_spell1.anm");
            sKin.Files.Add(@"Skins\Skin04\Animations\ashe_queen_spell2.anm");
            sKin.Files.Add(@"Skins\Skin04\Animations\ashe_queen_taunt.anm");
            sKin.Image = LoLPath + imgPath + "Ashe_4.jpg";
            sKin.Background = LoLPath + imgPath + "Ashe_Splash_4.jpg";
            cPatch.Skins.Add(sKin);
            // Index 5 lists its own skeleton and mesh under Skins\Skin05 but no animations.
            sKin = new Skin("紫晶射手");
            sKin.Files.Add(@"Skins\Skin05\AsheLoadScreen_5.dds");
            sKin.Files.Add(@"Skins\Skin05\ashe_crystal_TX_CM.dds");
            sKin.Files.Add(@"Skins\Skin05\Ashe_crystal.skl");
            sKin.Files.Add(@"Skins\Skin05\Ashe_crystal.skn");
            sKin.Image = LoLPath + imgPath + "Ashe_5.jpg";
            sKin.Background = LoLPath + imgPath + "Ashe_Splash_5.jpg";
            cPatch.Skins.Add(sKin);
            sKin = new Skin("觅心女王");
            sKin.Files.Add(@"Skins\Skin06\AsheLoadScreen_6.dds");
            sKin.Files.Add(@"Skins\Skin06\ashe_skin06_TX_CM.dds");
            sKin.Files.Add(@"Skins\Skin06\Ashe_skin06.skl");
            sKin.Files.Add(@"Skins\Skin06\Ashe_skin06.skn");
            sKin.Image = LoLPath + imgPath + "Ashe_6.jpg";
            sKin.Background = LoLPath + imgPath + "Ashe_Splash_6.jpg";
            cPatch.Skins.Add(sKin);
            // Ashe is added with seven skins, at indexes 0 through 6.
            List.Add(cPatch);


            // Draven goes back to the flat layout with no Skins subfolders and has three skins, at
            // indexes 0 through 2.
            cPatch = new Champion("荣誉行刑官-德莱文", "Draven");
            cPatch.New = false;
            sKin = new Skin("荣誉行刑官");
            sKin.Files.Add("DravenLoadScreen.dds");
            sKin.Files.Add("Draven_base_TX_CM.dds");
            sKin.Files.Add("draven.skl");
            sKin.Files.Add("draven.skn");
            sKin.Image = LoLPath + imgPath + "Draven_0.jpg";
            sKin.Background = LoLPath + imgPath + "Draven_Splash_0.jpg";
            cPatch.Skins.Add(sKin);
            sKin = new Skin("灵魂收割者");
            sKin.Files.Add("DravenLoadScreen_1.dds");
            sKin.Files.Add("Draven_soul_reaper_TX_CM.dds");
            sKin.Files.Add("draven_soulreaper.skl");
            sKin.Files.Add("draven_soulreaper.skn");
            sKin.Image = LoLPath + imgPath + "Draven_1.jpg";
            sKin.Background = LoLPath + imgPath + "Draven_Splash_1.jpg";
            cPatch.Skins.Add(sKin);
            sKin = new Skin("绞肉机刽子手");
            sKin.Files.Add("DravenLoadScreen_2.dds");
            sKin.Files.Add("draven_gladiator_TX_CM.dds");
            sKin.Files.Add("Draven_Gladiator.skl");
            sKin.Files.Add("Draven_Gladiator.skn");
            sKin.Image = LoLPath + imgPath + "Draven_2.jpg";
            sKin.Background = LoLPath + imgPath + "Draven_Splash_2.jpg";
            cPatch.Skins.Add(sKin);
            // Draven becomes the third entry in List.
            List.Add(cPatch);

            #region 蒸汽机器人布里茨
            // The region only groups lines for the editor and has no effect at runtime.
            cPatch = new Champion("蒸汽机器人-布里茨", "Blitzcrank");
            // New is set to true only for Blitzcrank and Singed; every other champion in this
            // constructor gets false.
            cPatch.New = true;
            sKin = new Skin("蒸汽机器人 布里茨");
            sKin.Files.Add("BlitzcrankLoadScreen.dds");
            // The base texture file name here does not start with the champion's Name, so file
            // names cannot be derived from Name and must be listed one by one.
            sKin.Files.Add("steamGolem.dds");
            sKin.Files.Add("Blitzcrank.skl");
            sKin.Files.Add("Blitzcrank.skn");
            sKin.Files.Add(@"Animations\Blitzcrank_Dance.anm");
            sKin.Files.Add(@"Animations\Blitzcrank_Attack1.anm");
            sKin.Files.Add(@"Animations\Blitzcrank_Attack2.anm");
            sKin.Files.Add(@"Animations\Blitzcrank_Attack3.anm");
            sKin.Files.Add(@"Animations\Blitzcrank_Death.anm");
            sKin.Files.Add(@"Animations\Blitzcrank_Idle1.anm");
            sKin.Files.Add(@"Animations\Blitzcrank_Idle2.anm");
            sKin.Files.Add(@"Animations\Blitzcrank_Idle3.anm");
            sKin.Files.Add(@"Animations\Blitzcrank_Laugh.anm");
            sKin.Files.Add(@"Animations\Blitzcrank_Run.anm");
            sKin.Files.Add(@"Animations\Blitzcrank_spell1.anm");
            sKin.Files.Add(@"Animations\Blitzcrank_spell2.anm");
            sKin.Files.Add(@"Animations\Blitzcrank_Taunt.anm");
            sKin.Image = LoLPath + imgPath + "Blitzcrank_0.jpg";
            sKin.Background = LoLPath + imgPath + "Blitzcrank_Splash_0.jpg";
            cPatch.Skins.Add(sKin);

            // Index 1; only a load screen and a texture are listed, so this skin has no model or
            // animation entries of its own.
            sKin = new Skin("铁锈斑斑 布里茨");
            sKin.Files.Add("BlitzcrankLoadScreen_1.DDS");
            sKin.Files.Add("Blitzcrank_Rusty_TX_CM.dds");
            sKin.Image = LoLPath + imgPath + "Blitzcrank_1.jpg";
            sKin.Background = LoLPath + imgPath + "Blitzcrank_Splash_1.jpg";
            cPatch.Skins.Add(sKin);
            sKin = new Skin("钢铁之门 布里茨");
            sKin.Files.Add("BlitzcrankLoadScreen_2.dds");
            sKin.Files.Add("Blitzcrank_soccer_TX_CM.dds");
            sKin.Files.Add("Blitzcrank_Soccer.skl");
            sKin.Files.Add("Blitzcrank_Soccer.skn");
            sKin.Image = LoLPath + imgPath + "Blitzcrank_2.jpg";
            sKin.Background = LoLPath + imgPath + "Blitzcrank_Splash_2.jpg";
            cPatch.Skins.Add(sKin);
            sKin = new Skin("擂台皇帝 布里茨");
            sKin.Files.Add("BlitzcrankLoadScreen_3.dds");
            sKin.Files.Add("blitzcrank_boxer_TX_CM.dds");
            sKin.Files.Add("blitzcrank_boxer.skl");
            sKin.Files.Add("blitzcrank_boxer.skn");
            // Index 3 lists a single animation file, the dance, beside its own skeleton and mesh.
            sKin.Files.Add(@"Animations\SteamGolem_boxer_Dance.anm");
            sKin.Image = LoLPath + imgPath + "Blitzcrank_3.jpg";
            sKin.Background = LoLPath + imgPath + "Blitzcrank_Splash_3.jpg";
            cPatch.Skins.Add(sKin);
            sKin = new Skin("陆地王者4WD 布里茨");
            sKin.Files.Add("BlitzcrankLoadScreen_4.dds");
            sKin.Files.Add("blitzcrank_custom_TX_CM.DDS");
            sKin.Files.Add("blitzcrank_custom.skl");
            sKin.Files.Add("blitzcrank_custom.skn");
            // Index 4 lists a full animation set whose names use a prefix other than the
            // champion's Name.
            sKin.Files.Add(@"Animations\blitzcustom_dance.anm");
            sKin.Files.Add(@"Animations\blitzcustom_attack1.anm");
            sKin.Files.Add(@"Animations\blitzcustom_attack2.anm");
            sKin.Files.Add(@"Animations\blitzcustom_attack3.anm");
            sKin.Files.Add(@"Animations\blitzcustom_death.anm");
            sKin.Files.Add(@"Animations\blitzcustom_idle1.anm");
            sKin.Files.Add(@"Animations\blitzcustom_idle2.anm");
            sKin.Files.Add(@"Animations\blitzcustom_idle3.anm");
            sKin.Files.Add(@"Animations\blitzcustom_laugh.anm");
            sKin.Files.Add(@"Animations\blitzcustom_run.anm");
            sKin.Files.Add(@"Animations\blitzcustom_spellcast1.anm");
            sKin.Files.Add(@"Animations\blitzcustom_spellcast2.anm");
            sKin.Files.Add(@"Animations\blitzcustom_taunt.anm");
            sKin.Image = LoLPath + imgPath + "Blitzcrank_4.jpg";
            sKin.Background = LoLPath + imgPath + "Blitzcrank_Splash_4.jpg";
            cPatch.Skins.Add(sKin);
            // Image and Background are set before Files here, the reverse of earlier skins; the
            // order of these assignments does not matter as long as all of them come before the
            // Add.
            sKin = new Skin("戴一个表 布里茨");
            sKin.Image = LoLPath + imgPath + "Blitzcrank_5.jpg";
            sKin.Background = LoLPath + imgPath + "Blitzcrank_Splash_5.jpg";
            sKin.Files.Add("BlitzcrankLoadScreen_5.dds");
            sKin.Files.Add("blitzcrank_incognito_TX_CM.dds");
            sKin.Files.Add("blitzcrank_incognito.skl");
            sKin.Files.Add("blitzcrank_incognito.skn");
            cPatch.Skins.Add(sKin);
            // Index 6, with its own model and a complete animation set prefixed by its model name.
            sKin = new Skin("苹果机器人 布里茨");
            sKin.Image = LoLPath + imgPath + "Blitzcrank_6.jpg";
            sKin.Background = LoLPath + imgPath + "Blitzcrank_Splash_6.jpg";
            sKin.Files.Add("BlitzcrankLoadScreen_6.dds");
            sKin.Files.Add("blitzcrank_i_TX_CM.dds");
            sKin.Files.Add("blitzcrank_i.skl");
            sKin.Files.Add("blitzcrank_i.skn");
            sKin.Files.Add(@"Animations\blitzcrank_i_Dance.anm");
            sKin.Files.Add(@"Animations\blitzcrank_i_Attack1.anm");
            sKin.Files.Add(@"Animations\blitzcrank_i_Attack2.anm");
            sKin.Files.Add(@"Animations\blitzcrank_i_Attack3.anm");
            sKin.Files.Add(@"Animations\blitzcrank_i_Death.anm");
            sKin.Files.Add(@"Animations\blitzcrank_i_Idle1.anm");
            sKin.Files.Add(@"Animations\blitzcrank_i_Idle2.anm");
            sKin.Files.Add(@"Animations\blitzcrank_i_Idle3.anm");
            sKin.Files.Add(@"Animations\blitzcrank_i_Laugh.anm");
            sKin.Files.Add(@"Animations\blitzcrank_i_Run.anm");
            sKin.Files.Add(@"Animations\blitzcrank_i_Spell1.anm");
            sKin.Files.Add(@"Animations\blitzcrank_i_Spell2.anm");
            sKin.Files.Add(@"Animations\blitzcrank_i_Taunt.anm");
            cPatch.Skins.Add(sKin);
            // Index 7 is the highest skin index in the catalog; its images end in _7.
            sKin = new Skin("防暴机器人 布里茨");
            sKin.Image = LoLPath + imgPath + "Blitzcrank_7.jpg";
            sKin.Background = LoLPath + imgPath + "Blitzcrank_Splash_7.jpg";
            sKin.Files.Add("BlitzcrankLoadScreen_7.dds");
            sKin.Files.Add("blitzcrank_skin07_TX_CM.dds");
            sKin.Files.Add("blitzcrank_skin07.skl");
            sKin.Files.Add("blitzcrank_skin07.skn");
            sKin.Files.Add(@"Animations\blitzcrank_skin07_Dance.anm");
            sKin.Files.Add(@"Animations\blitzcrank_skin07_Attack1.anm");
            sKin.Files.Add(@"Animations\blitzcrank_skin07_Attack2.anm");
            sKin.Files.Add(@"Animations\blitzcrank_skin07_Attack3.anm");
            sKin.Files.Add(@"Animations\blitzcrank_skin07_Death.anm");
            sKin.Files.Add(@"Animations\blitzcrank_skin07_Idle1.anm");
            sKin.Files.Add(@"Animations\blitzcrank_skin07_Idle2.anm");
            sKin.Files.Add(@"Animations\blitzcrank_skin07_Idle3.anm");
            sKin.Files.Add(@"Animations\blitzcrank_skin07_Laugh.anm");
            sKin.Files.Add(@"Animations\blitzcrank_skin07_Run.anm");
            sKin.Files.Add(@"Animations\blitzcrank_skin07_Spell1.anm");
            sKin.Files.Add(@"Animations\blitzcrank_skin07_Spell2.anm");
            sKin.Files.Add(@"Animations\blitzcrank_skin07_Taunt.anm");
            cPatch.Skins.Add(sKin);
            // Blitzcrank is added with eight skins, indexes 0 through 7, as the fourth entry in
            // List.
            List.Add(cPatch);
            #endregion




            #region 炼金术士辛吉德
            // Singed uses the flat layout like Akali and Blitzcrank and is one of the two
            // champions flagged New.
            cPatch = new Champion("炼金术士-辛吉德", "Singed");
            cPatch.New = true;
            // Base skin at index 0; its texture name, like Blitzcrank's, does not follow the Name
            // prefix.
            sKin = new Skin("炼金术士 辛吉德");
            sKin.Image = LoLPath + imgPath + "Singed_0.jpg";
            sKin.Background = LoLPath + imgPath + "Singed_Splash_0.jpg";
            sKin.Files.Add("SingedLoadScreen.dds");
            sKin.Files.Add("ChemicalMan.dds");
            sKin.Files.Add("Singed.skl");
            sKin.Files.Add("Singed.skn");
            // The base skin lists six animations, fewer than the base skins of the other champions
            // with animation lists.
            sKin.Files.Add(@"Animations\singed_dance.anm");
            sKin.Files.Add(@"Animations\singed_death.anm");
            sKin.Files.Add(@"Animations\singed_laugh.anm");
            sKin.Files.Add(@"Animations\singed_run.anm");
            sKin.Files.Add(@"Animations\singed_taunt.anm");
            sKin.Files.Add(@"Animations\singed_idle1.anm");
            cPatch.Skins.Add(sKin);
            // Index 1 adds its own skeleton and mesh beside the load screen and texture.
            sKin = new Skin("防暴士兵 辛吉德");
            sKin.Image = LoLPath + imgPath + "Singed_1.jpg";
            sKin.Background = LoLPath + imgPath + "Singed_Splash_1.jpg";
            sKin.Files.Add("SingedLoadScreen_1.dds");
            sKin.Files.Add("chemicalman_riot_TX_CM.dds");
            sKin.Files.Add("singed_riot.skl");
            sKin.Files.Add("singed_riot.skn");
            cPatch.Skins.Add(sKin);
            sKin = new Skin("机械污染 辛吉德");
            sKin.Image = LoLPath + imgPath + "Singed_2.jpg";
            sKin.Background = LoLPath + imgPath + "Singed_Splash_2.jpg";
            sKin.Files.Add("SingedLoadScreen_2.dds");
            sKin.Files.Add("singed_hextech_TX_CM.dds");
            sKin.Files.Add("singed_hextech.skl");
            sKin.Files.Add("singed_hextech.skn");
            sKin.Files.Add("");
            // Index 2 lists a single animation, its death animation.
            sKin.Files.Add(@"Animations\singed_hextech_death.anm");
            cPatch.Skins.Add(sKin);
            sKin = new Skin("冲浪高手 辛吉德");
            sKin.Image = LoLPath + imgPath + "Singed_3.jpg";
            sKin.Background = LoLPath + imgPath + "Singed_Splash_3.jpg";
            sKin.Files.Add("SingedLoadScreen_3.dds");
            sKin.Files.Add("singed_surfer_TX_CM.dds");
            sKin.Files.Add("singed_surfer.skl");
            sKin.Files.Add("singed_surfer.skn");
            // Index 3 lists its dance, run, taunt and idle animations.
            sKin.Files.Add(@"Animations\singed_surfer_dance.anm");
            sKin.Files.Add("");
            sKin.Files.Add("");
            sKin.Files.Add(@"Animations\singed_surfer_run.anm");
            sKin.Files.Add(@"Animations\singed_surfer_taunt.anm");
            sKin.Files.Add(@"Animations\singed_surfer_idle1.anm");
            cPatch.Skins.Add(sKin);
            sKin = new Skin("科学狂人 辛吉德");
            sKin.Image = LoLPath + imgPath + "Singed_4.jpg";
            sKin.Background = LoLPath + imgPath + "Singed_Splash_4.jpg";
            sKin.Files.Add("SingedLoadScreen_4.dds");
            sKin.Files.Add("singed_madscientist_TX_CM.dds");
            sKin.Files.Add("singed_madscientist.skl");
            sKin.Files.Add("singed_madscientist.skn");
            cPatch.Skins.Add(sKin);
            sKin = new Skin("炼金狂士 辛吉德");
            sKin.Image = LoLPath + imgPath + "Singed_5.jpg";
            sKin.Background = LoLPath + imgPath + "Singed_Splash_5.jpg";
            sKin.Files.Add("SingedLoadScreen_5.dds");
            sKin.Files.Add("singed_experiment_TX_CM.dds");
            sKin.Files.Add("singed_experiment.skl");
            sKin.Files.Add("singed_experiment.skn");
            sKin.Files.Add("");
            sKin.Files.Add("");
            sKin.Files.Add("");
            // Index 5 lists a single animation, its run animation.
            sKin.Files.Add(@"Animations\singed_experiment_run.anm");
            sKin.Files.Add("");
            sKin.Files.Add("");
            cPatch.Skins.Add(sKin);
            // Index 6 is Singed's last skin, with laugh, run and taunt animations.
            sKin = new Skin("冰雪节 辛吉德");
            sKin.Image = LoLPath + imgPath + "Singed_6.jpg";
            sKin.Background = LoLPath + imgPath + "Singed_Splash_6.jpg";
            sKin.Files.Add("SingedLoadScreen_6.dds");
            sKin.Files.Add("Singed_Skin06_TX_CM.dds");
            sKin.Files.Add("Singed_Skin06.skl");
            sKin.Files.Add("Singed_Skin06.skn");
            sKin.Files.Add("");
            sKin.Files.Add("");
            sKin.Files.Add(@"Animations\singed_skin06_laugh.anm");
            sKin.Files.Add(@"Animations\singed_skin06_run.anm");
            sKin.Files.Add(@"Animations\singed_skin06_taunt.anm");

            // This Add must stay after all of the index 6 file entries, so that the skin joins the
            // list with its Files already filled.
            cPatch.Skins.Add(sKin);
            // Singed becomes the fifth entry in List with seven skins.
            List.Add(cPatch);
            #endregion

            #region 魂锁典狱长锤石
            // The Title here uses a space between its two parts where the earlier champions use a
            // hyphen; Thresh goes back to Ashe's Skins\Base and Skins\SkinNN folder layout.
            cPatch = new Champion("魂锁典狱长 锤石", "Thresh");
            cPatch.New = false;
            sKin = new Skin("魂锁典狱长 锤石");
            sKin.Image = LoLPath + imgPath + "Thresh_0.jpg";
            sKin.Background = LoLPath + imgPath + "Thresh_Splash_0.jpg";
            sKin.Files.Add(@"Skins\Base\ThreshLoadScreen.dds");
            sKin.Files.Add(@"Skins\Base\Thresh_Base_TX_CM.DDS");
            sKin.Files.Add(@"Skins\Base\Thresh.skl");
            sKin.Files.Add(@"Skins\Base\Thresh.skn");
            // Base animations include a recall sequence split into separate recall, loop and
            // windup files.
            sKin.Files.Add(@"Skins\Base\Animations\Thresh_idle1.anm");
            sKin.Files.Add(@"Skins\Base\Animations\Thresh_recall.anm");
            sKin.Files.Add(@"Skins\Base\Animations\thresh_recall_loop.anm");
            sKin.Files.Add(@"Skins\Base\Animations\thresh_recall_windup.anm");
            sKin.Files.Add(@"Skins\Base\Animations\Thresh_death.anm");
            sKin.Files.Add(@"");
            sKin.Files.Add(@"");
            sKin.Files.Add(@"");
            cPatch.Skins.Add(sKin);
            sKin = new Skin("深渊恐惧 锤石");
            sKin.Image = LoLPath + imgPath + "Thresh_1.jpg";
            sKin.Background = LoLPath + imgPath + "Thresh_Splash_1.jpg";
            // Index 1 files all live under Skins\Skin01, with its animations in the Animations
            // subfolder.
            sKin.Files.Add(@"Skins\Skin01\ThreshLoadScreen_1.dds");
            sKin.Files.Add(@"Skins\Skin01\Thresh_UnderSea_TX_CM.dds");
            sKin.Files.Add(@"Skins\Skin01\Thresh_Undersea.skl");
            sKin.Files.Add(@"Skins\Skin01\Thresh_Undersea.skn");
            sKin.Files.Add(@"Skins\Skin01\Animations\thresh_undersea_idle1_chesttire_1frame.anm");
            sKin.Files.Add(@"Skins\Skin01\Animations\thresh_undersea_recall_loop.anm");
            sKin.Files.Add(@"Skins\Skin01\Animations\thresh_undersea_recall_windup.anm");
            sKin.Files.Add(@"");
            cPatch.Skins.Add(sKin);
            sKin = new Skin("冠军典狱长 锤石");
            sKin.Image = LoLPath + imgPath + "Thresh_2.jpg";
            sKin.Background = LoLPath + imgPath + "Thresh_Splash_2.jpg";
            sKin.Files.Add(@"Skins\Skin02\ThreshLoadScreen_2.dds");
            sKin.Files.Add(@"Skins\Skin02\Thresh_Skin02_TX_CM.dds");
            sKin.Files.Add(@"Skins\Skin02\Thresh_Skin02.skl");
            sKin.Files.Add(@"Skins\Skin02\Thresh_Skin02.skn");
            sKin.Files.Add(@"");
            // The animation files for index 2 sit directly in Skins\Skin02, not in an Animations
            // subfolder as index 1's do, so the paths must be kept exactly as written.
            sKin.Files.Add(@"Skins\Skin02\Thresh_skin02_Recall.anm");
            sKin.Files.Add(@"");
            sKin.Files.Add(@"");
            sKin.Files.Add(@"Skins\Skin02\Thresh_Skin02_Death.anm");
            cPatch.Skins.Add(sKin);
            // Thresh is the last of the six champions, with three skins at indexes 0 through 2.
            List.Add(cPatch);
            #endregion
        }
    }

    /// <summary>
    /// Plain data holder for one champion: display Title, Name, the New flag, the ordered Skins and
    /// the index of the chosen skin.
    /// </summary>
    public class Champion
    {
        /// <summary>
        /// Display string passed as the constructor's first argument; nothing in this code parses
        /// it.
        /// </summary>
        public String Title;
        /// <summary>
        /// Identifier passed second; in the catalog above it matches the prefix of each skin's
        /// image file names.
        /// </summary>
        public String Name;
        /// <summary>
        /// Left false unless set after construction; the catalog sets it true only for Blitzcrank
        /// and Singed.
        /// </summary>
        public bool New;
        /// <summary>
        /// Order matters: each skin's position here is the value Selected uses, and it matches the
        /// number in that skin's image file names.
        /// </summary>
        public List<Skin> Skins;
        /// <summary>
        /// 选中的皮肤在Skins中的位置
        /// </summary>
        public int Selected;

        /// <summary>
        /// Sets only Title, Name and Skins; New starts false and Selected starts at 0, the first
        /// skin, from the language defaults.
        /// </summary>
        public Champion(String title, String name)
        {
            this.Title = title;
            this.Name = name;
            // Skins is created empty here so that callers can Add to it straight away, as the
            // Champions constructor does.
            this.Skins = new List<Skin>();
        }
    }
}

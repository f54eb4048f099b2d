/*
 * Builds lookup tables for skins. One table lists client files that are not champion files, each
 * with a folder and a category. The other pairs English names with Chinese names and tags each
 * pair as a champion or as something else. Neither list exists until its Make method runs, and
 * each call rebuilds that list from scratch. Callers must run the Make method before reading List.
 */
using System;
using System.Collections.Generic;

namespace qualeTix
{
    /// <summary>
    /// convertedName pairs a name with a Type; no code here fills it.
    /// </summary>
    public class convertedName
    {
        public String Name;
        public String Type;
    }

    /// <summary>
    /// FilePath ends in a backslash, so appending FileName gives the file's relative path; Type is
    /// LoginUI or Lobby in the shown list.
    /// </summary>
    public class champNameOthersDetail
    {
        public String FileName;
        public String Type;
        public String FilePath;
    }


    public class champNameOthers
    {
        public List<champNameOthersDetail> List;

        public void MakeChampNameOthersList()
        {
            // Assigning a new list discards earlier entries, so a second call still yields eight
            // entries, not sixteen.
            List = new List<champNameOthersDetail>();

            champNameOthersDetail temp;
            
            // Each entry needs a fresh object, because reusing one instance would add the same
            // reference eight times, all showing the last values.
            temp = new champNameOthersDetail();
            temp.FileName = "page.swf";
            temp.FilePath = "TCLS\\ui\\";
            temp.Type = "LoginUI";
            List.Add(temp);

            temp = new champNameOthersDetail();
            temp.FileName = "logo.png";
            temp.FilePath = "TCLS\\ui\\";
            temp.Type = "LoginUI";
            List.Add(temp);

            temp = new champNameOthersDetail();
            temp.FileName = "logobg.png";
            temp.FilePath = "TCLS\\ui\\";
            temp.Type = "LoginUI";
            List.Add(temp);

            temp = new champNameOthersDetail();
            temp.FileName = "sound.mp3";
            temp.FilePath = "TCLS\\music\\";
            temp.Type = "LoginUI";
            List.Add(temp);

            // The four Lobby entries sit under themes\parchment\ folders inside Air\mod.
            temp = new champNameOthersDetail();
            temp.FileName = "chromeassets.swf";
            temp.FilePath = "Air\\mod\\chrome\\themes\\parchment\\";
            temp.Type = "Lobby";
            List.Add(temp);

            temp = new champNameOthersDetail();
            temp.FileName = "buddypanelassets.swf";
            temp.FilePath = "Air\\mod\\cht2\\themes\\parchment\\";
            temp.Type = "Lobby";
            List.Add(temp);

            temp = new champNameOthersDetail();
            temp.FileName = "dockedchatassets.swf";
            temp.FilePath = "Air\\mod\\cht2\\themes\\parchment\\";
            temp.Type = "Lobby";
            List.Add(temp);
            
            temp = new champNameOthersDetail();
            temp.FileName = "landingpageassets.swf";
            temp.FilePath = "Air\\mod\\lp\\themes\\parchment\\";
            temp.Type = "Lobby";
            List.Add(temp);
        }
    }


    public class SkinName
    {
        public String NameEN;
        public String NameCH;
        /// <summary>
        /// NickNameCH and Tags start empty, and Type stays Champions unless set, as the loop over
        /// the others table does.
        /// </summary>
        public String NickNameCH = "";
        public String Type = "Champions";
        public String Tags = "";
    }


    /// <summary>
    /// 英文名与中文名对照。GetSkinName取第一个英文名包含在值中的项，所以较长的名称在前
    /// </summary>
    public class SkinNames
    {
        public List<SkinName> List;

        public void MakeSkinNameList()
        {
            List = new List<SkinName>();
            // Each pair is an English name at an even index followed by its Chinese name at the
            // next odd index; an odd length would make champions[i + 1] throw
            // IndexOutOfRangeException.
            string[] champions = {
                "Akali", "阿卡丽", "Ashe", "艾希", "Draven", "德莱文", "Blitzcrank", "布里茨",
                "Singed", "辛吉德", "Thresh", "锤石", "Aatrox", "亚托克斯", "Yasuo", "亚索",
                "Lucian", "卢锡安", "Jinx", "金克丝", "Azir", "阿兹尔", "Zed", "劫",
                "Fiora", "菲奥娜", "Nami", "娜美", "Nidalee", "奈德丽", "Teemo", "提莫",
                "Shyvana", "希瓦娜", "Udyr", "乌迪尔", "Shaco", "萨科", "Elise", "伊莉丝",
                "Annie", "安妮", "Fizz", "菲兹" };
            // LoginUI and Lobby match the Type values used in champNameOthers. UI comes last,
            // after LoginUI and GameUI, which both contain it.
            string[] others = {
                "wolf", "三狼", "lizard", "红Buff", "wraith", "幽灵", "minion", "小兵",
                "Blood", "血液特效", "Cursors", "鼠标指针", "FONT", "字体", "CFG", "配置文件",
                "Sounds", "声音", "LoadScreen", "载入界面", "Indicator", "技能指示器", "Map", "地图",
                "LoginUI", "登录界面", "Lobby", "大厅界面", "GameUI", "游戏菜单", "UI", "游戏界面" };
            // For example, i = 0 adds Akali/阿卡丽 and i = 2 adds Ashe/艾希; the 44 strings give 22
            // champions, added before the 16 others.
            for (int i = 0; i < champions.Length; i += 2)
            {
                List.Add(new SkinName { NameEN = champions[i], NameCH = champions[i + 1] });
            }
            for (int i = 0; i < others.Length; i += 2)
            {
                List.Add(new SkinName { NameEN = others[i], NameCH = others[i + 1], Type = "Others" });
            }
        }
    }
}

using System;
using System.Collections.Generic;

namespace qualeTix
{
    public class convertedName
    {
        public String Name;
        public String Type;
    }

    public class champNameOthersDetail
    {
        public String FileName;
        public String Type;
        public String FilePath;
    }


    public class champNameOthers
    {
        public List<champNameOthersDetail> List;

        /// <summary>
        /// Rebuilds the list from scratch on each call, so calling it twice gives eight entries,
        /// not sixteen.
        /// </summary>
        public void MakeChampNameOthersList()
        {
            List = new List<champNameOthersDetail>();

            champNameOthersDetail temp;
            
            temp = new champNameOthersDetail();
            temp.FileName = "page.swf";
            // Paths are relative with a trailing backslash, so FilePath + FileName forms the
            // file's relative path.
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

            // The first four entries are LoginUI and the last four Lobby; the list keeps that
            // order.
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

            // Two entries share the cht2 folder and differ only by FileName.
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
        /// NickNameCH and Tags default to empty strings rather than null.
        /// </summary>
        public String NickNameCH = "";
        /// <summary>
        /// Type defaults to "Champions" unless overwritten.
        /// </summary>
        public String Type = "Champions";
        public String Tags = "";
    }
}

/*
 * Holds a skin's name and file list; the constructor starts Files empty, leaving Image and
 * Background null.
 */
using System;
using System.Collections.Generic;

namespace qualeTix
{
    public class Skin
    {
        public String Name;
        public List<String> Files;
        public String Image;
        public String Background;

        public Skin(String name)
        {
            this.Name = name;
            this.Files = new List<String>();
        }
    }
}

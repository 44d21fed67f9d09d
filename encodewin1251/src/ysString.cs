/*
 * Holds text whose indexer reads one character and replaces one character with any string, padding
 * with spaces first so that writes past the end extend the text.
 */
using System;

namespace encodewin1251
{
    public class ysString
    {
        string Text = "";
        public ysString(string Text_)
        {
            Text = Text_;
        }
        public ysString()
        {
        }
        public string this[int index] {
        get {
            return Text.Substring(index, 1);
        }
        set {
            fillMaxSimvol(index);
            Text=Text.Substring(0,index)+value+Text.Substring(index+1);
        }
        }
        void fillMaxSimvol(int Index)
        {
            
            int MaxSimvol = Text.Length;
            // Pads to length Index+1, e.g. "ab" with Index 4 gains three spaces, so the setter's
            // Substring calls stay in range.
            for (int i = MaxSimvol-1; i < Index; i++) Text += " ";
        }
    }
}

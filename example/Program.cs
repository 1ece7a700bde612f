/*
 * The library's short example: Example TYPE KEY [VALUE], TYPE being string, int, double or bool.
 * With VALUE it stores it through that type's setter; then it prints what that type's getter
 * returns for KEY. Values live in Example.exe.config beside Example.exe.
 */
using System;

namespace AppConfig
{
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Example string|int|double|bool KEY [VALUE]");
                return 1;
            }
            string Key = args[1];
            bool set = args.Length > 2;
            switch (args[0])
            {
                case "string":
                    if (set) SettingsHost.AppSettings.SetStringSetting(Key, args[2]);
                    Console.WriteLine(SettingsHost.AppSettings.GetStringSetting(Key));
                    return 0;
                case "int":
                    if (set) SettingsHost.AppSettings.SetIntSetting(Key, int.Parse(args[2]));
                    Console.WriteLine(SettingsHost.AppSettings.GetIntSetting(Key));
                    return 0;
                case "double":
                    if (set) SettingsHost.AppSettings.SetDoubleSetting(Key, Convert.ToDouble(args[2]));
                    Console.WriteLine(SettingsHost.AppSettings.GetDoubleSetting(Key));
                    return 0;
                case "bool":
                    if (set) SettingsHost.AppSettings.SetBoolSetting(Key, bool.Parse(args[2]));
                    Console.WriteLine(SettingsHost.AppSettings.GetBoolSetting(Key));
                    return 0;
            }
            Console.Error.WriteLine("unknown type: " + args[0]);
            return 1;
        }
    }
}

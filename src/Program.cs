/*
 * Shows a console menu that prints drive details from DriveInfo.GetDrives, either for every drive
 * or for those whose name matches typed text. Each menu choice re-reads the drive list. Format and
 * sizes are read only when a drive reports IsReady, because DriveInfo throws for a drive that is
 * not ready, such as an empty card reader.
 */
using System;
using System.IO;
using System.Threading;

namespace exam1
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("\tВывод инфо о носителях информации на компьютере\n");
            Thread.Sleep(1000);
            // The menu repeats until option 3 or the end of input exits the process; any other input
            // falls through the switch and shows the menu again.
            while (true)
            {
                Console.WriteLine("\tВыберите действие\n\n1 - Вывод всех носитилей\n\r2 - Вывод диска по имени\n\r3 - Выход");
                string op = Console.ReadLine();
                string inputValueDrives;
                DriveInfo[] drives;
                switch (op)
                {
                    case "1":
                        
                        // The list is fetched fresh on each choice, so drives attached or removed
                        // since the last pass are reflected.
                        drives = DriveInfo.GetDrives();
                        foreach (DriveInfo drive in drives)
                        {
                            Console.WriteLine($"Название носителя {drive.Name}");
                            Console.WriteLine($"Тип {drive.DriveType}");
                            if (drive.IsReady)
                            {
                                Console.WriteLine($"Формат {drive.DriveFormat}");
                                // Both sizes are raw byte counts; TotalFreeSpace ignores per-user
                                // quotas, unlike AvailableFreeSpace.
                                Console.WriteLine($"Общий размер {drive.TotalSize}");
                                Console.WriteLine($"Свободное место {drive.TotalFreeSpace}");
                            }
                            Console.WriteLine("_______________________");
                        }
                        break;
                    case "2":
                        Console.WriteLine("Введите название диска");
                        inputValueDrives = Console.ReadLine();
                        drives = DriveInfo.GetDrives();
                        foreach (DriveInfo drive in drives)
                        {
                            // Exact, case-sensitive match against the full drive name, which on
                            // Windows ends with a backslash: typing "C:\" matches, but "C:" or
                            // "c:\" prints nothing.
                            if (drive.Name == inputValueDrives)
                            {
                                Console.WriteLine($"Название носителя {drive.Name}");
                                Console.WriteLine($"Тип {drive.DriveType}");
                                if (drive.IsReady)
                                {
                                    Console.WriteLine($"Формат {drive.DriveFormat}");
                                    Console.WriteLine($"Общий размер {drive.TotalSize}");
                                    Console.WriteLine($"Свободное место {drive.TotalFreeSpace}");
                                }
                            }
                        }
                        break;
                    // ReadLine returns null once input ends, so a closed or redirected stdin exits
                    // instead of spinning on the menu.
                    case null:
                    case "3":
                        Environment.Exit(0);
                        break;
                }
            }
        }

    }
}

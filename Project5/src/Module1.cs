namespace Project5
{
    using System;
    using System.IO;
    using System.IO.Ports;

    /// <summary>
    /// The program's shared state and its link to the flight-control unit. The unit speaks one
    /// short text command a line; it answers the identity command with "FCU model builddate".
    /// </summary>
    public static class Module1
    {
        public enum wiringcheck
        {
            both,
            windowsstore,
            steam,
            notfound
        }

        public enum displayselect
        {
            FCU,
            EFIS
        }

        public enum FCU_model
        {
            withEFIS,
            withoutEFIS
        }

        public enum DISPLAYMODEL
        {
            standard,
            alternate
        }

        public enum EFISside
        {
            both,
            capt,
            fo
        }

        public enum FCU_Mode
        {
            standard,
            to_conf,
            FD,
            LS
        }

        public enum resettype
        {
            manual,
            link
        }

        // The newest firmware build date (yyyyMMdd) that this program knows.
        public const int newestbuilddate = 20250601;

        private const string identitycommand = "IDENTIFY";
        private const string LCDOffcommand = "LCD OFF";
        private const string AP1Offcommand = "AP1 OFF";
        private const string AP2Offcommand = "AP2 OFF";
        private const string LocOffcommand = "LOC OFF";
        private const string ApprOffcommand = "APPR OFF";
        private const string ExpdOffcommand = "EXPED OFF";
        private const string ATOffcommand = "ATHR OFF";
        private const string resetallcommand = "RESET ALL";
        private const string resetdisplaycommand = "RESET DISPLAY";

        public static wiringcheck installcheck;
        public static bool steamfound;
        public static bool msstorefound;
        public static displayselect displayselected;
        public static FCU_model fcumodel;
        public static DISPLAYMODEL displaymodel;
        public static EFISside efisside;
        public static FCU_Mode fcumode;
        public static resettype resetmode;
        // 999 marks that the display has been sent nothing since its last reset.
        public static int lastsentvalue = 999;
        public static int builddate;
        // Set by closeSerial; the link worker stops when it sees it.
        public static bool serialclosed;
        private static SerialPort serial;
        private static readonly object seriallock = new object();

        /// <summary>
        /// Keeps the unit linked: asks the open port for its identity, or, with no port open,
        /// tries each port until one answers. Returns whether the unit answered.
        /// </summary>
        public static bool linkFCU()
        {
            lock (seriallock)
            {
                if (serialclosed)
                {
                    return false;
                }
                if (serial != null)
                {
                    if (identify(serial))
                    {
                        return true;
                    }
                    serial.Close();
                    serial = null;
                    return false;
                }
                foreach (string name in SerialPort.GetPortNames())
                {
                    SerialPort port = new SerialPort(name, 115200);
                    port.NewLine = "\n";
                    port.ReadTimeout = 500;
                    port.WriteTimeout = 500;
                    try
                    {
                        port.Open();
                        if (identify(port))
                        {
                            serial = port;
                            return true;
                        }
                    }
                    catch (IOException)
                    {
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }
                    port.Close();
                }
                return false;
            }
        }

        private static bool identify(SerialPort port)
        {
            try
            {
                port.DiscardInBuffer();
                port.WriteLine(identitycommand);
                string[] answer = port.ReadLine().Trim().Split(' ');
                FCU_model model;
                int date;
                if (answer.Length == 3 && answer[0] == "FCU" && Enum.TryParse(answer[1], out model) && int.TryParse(answer[2], out date))
                {
                    fcumodel = model;
                    builddate = date;
                    return true;
                }
            }
            catch (TimeoutException)
            {
            }
            catch (IOException)
            {
            }
            return false;
        }

        private static void send(string command)
        {
            lock (seriallock)
            {
                if (serial == null)
                {
                    return;
                }
                try
                {
                    serial.WriteLine(command);
                }
                catch (TimeoutException)
                {
                }
                catch (IOException)
                {
                }
            }
        }

        public static void sendLCDOff()
        {
            send(LCDOffcommand);
        }

        public static void sendAP1Off()
        {
            send(AP1Offcommand);
        }

        public static void sendAP2Off()
        {
            send(AP2Offcommand);
        }

        public static void sendLocOff()
        {
            send(LocOffcommand);
        }

        public static void sendApprOff()
        {
            send(ApprOffcommand);
        }

        public static void sendExpdOff()
        {
            send(ExpdOffcommand);
        }

        public static void sendATOff()
        {
            send(ATOffcommand);
        }

        public static void resetall_FCU()
        {
            send(resetallcommand);
        }

        /// <summary>
        /// Makes the unit start its display afresh. The command names who asked for it and the
        /// last value the display was sent (999: nothing). A manual reset is one-off: the mode
        /// goes back to the link's own.
        /// </summary>
        public static void resetDISPLAY()
        {
            send(resetdisplaycommand + " " + resetmode.ToString().ToUpperInvariant() + " " + lastsentvalue);
            resetmode = resettype.link;
        }

        public static void closeSerial()
        {
            lock (seriallock)
            {
                serialclosed = true;
                if (serial != null)
                {
                    serial.Close();
                    serial = null;
                }
            }
        }
    }
}

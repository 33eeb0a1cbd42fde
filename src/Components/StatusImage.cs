/*
 * Maps a topic status code to an icon path under ~/Images/Icons: 0 and 1 give the new and normal
 * topic icons, and 2 and 3 give the announcement variants.
 */
namespace MILAVIA.Portal.Modules.SUPPORT.Components
{
    public class StatusImage
    {
        public static string GetImageUrl(int status)
        {
            // Any other status, such as 4 or -1, falls through the switch and returns this bare
            // file name instead of an application-relative path.
            string url = "new.png";
            switch(status)
            {
                case 0:
                    url = "~/Images/Icons/topic_new.png";
                    break;
                case 1:
                    url = "~/Images/Icons/topic_normal.png";
                    break;
                case 2:
                    url = "~/Images/Icons/topic_announce_new.png";
                    break;
                case 3:
                    url = "~/Images/Icons/topic_announce.png";
                    break;
            }

            return url;
        }
    }
}

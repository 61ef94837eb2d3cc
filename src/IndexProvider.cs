/*
 * Builds three static HTML pages as strings and writes each one to a path from
 * DataDirectoryLocator. The app store page comes from AppStoreInfo entries. The new-tab and
 * library pages come from two AppLibInfo lists, local apps and web links. Each public Save method
 * assembles the whole document in one StringBuilder from the format constants below, then
 * overwrites its target file with one File.WriteAllText call. Expander dropdowns are numbered from
 * TagProvider.ExpanderStartID, counting up on each page only for entries that get one. The methods
 * keep no state between calls.
 */
namespace AppLibrary
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    public class IndexProvider
    {
        private const int MaxPerRow = 3;

        // <title>XApp Store</title>
        private const string ApplicationStore = "XApp Store";

        /// <summary>
        /// Closes one div and is shared by the section builders, so each opening div they append
        /// must be matched by exactly one of these or the nesting of the page shifts.
        /// </summary>
        private const string DivEnd = "</div>\n";

        /// <summary>
        /// Passed as the width and height arguments of CurrentAnchFormat3 for store icons; the
        /// new-tab and library pages hard-code the same 100px in newTabAppListLiContent3.
        /// </summary>
        private const string ImageWidth = "100px";
        private const string ImageHeight = "100px";

        /// <summary>
        /// Opens the document for the store page only; the new-tab and library pages get their
        /// doctype and html tag from newTabHead instead.
        /// </summary>
        private const string HtmlBegin = "<!DOCTYPE html>\n<html lang=\"en\" class=\"html-container\">\n";

        private const string HtmlEnd = "</html>\n";

        /// <summary>
        /// Placeholder {0} takes the page title, which PrepareAppStoreFile fills with
        /// ApplicationStore. Script and stylesheet paths are relative, so they resolve against the
        /// folder the written file lands in.
        /// </summary>
        private const string HeadFormat = "<head>\n<meta charset=\"UTF-8\">\n<meta name=\"viewport\" content=\"width=device-width, initial-scale=1, maximum-scale=1\">\n<title>{0}</title>\n<script src=\"Scripts/jquery.min.js\"></script>\n<script src=\"Scripts/bootstrap.min.js\"></script><script src=\"Scripts/require.js\" data-main=\"Scripts/require-config.js\"></script>\n<script type=\"text/javascript\" src=\"Scripts/xhomepage.js\"></script>\n<link rel=\"stylesheet\" type=\"text/css\" href=\"css/main.css\">\n</head>\n";
        /// <summary>
        /// Wrapper for one store entry; CreateAppStoreItemRow opens it and closes it with DivEnd
        /// around the image, text and try sections.
        /// </summary>
        private const string AppStoreItemDivBegin = "<div class=\"AppStoreRowParent\">\n";

        private const string RowTopEnd = "</div>\n";
        /// <summary>
        /// Closes the container3 div and the body that BodyBeginFormat3 opens, so the two must stay
        /// paired.
        /// </summary>
        private const string BodyEnd = "</div>\n</body>\n";
        /// <summary>
        /// Opens the body and the container3 div; the context menu, dragging and dropping are
        /// suppressed by handlers that return false.
        /// </summary>
        private const string BodyBeginFormat3 = "<body id=\"page3\"  oncontextmenu=\"return false;\" ondragstart=\"return false;\" ondrop=\"return false;\">\n<div id=\"p\" class=\"container3\">\n";

        /// <summary>
        /// {0} is the expander number: the down-arrow anchor gets id {0}, the up-arrow anchor {0}b
        /// and the hidden menu div extra{0}, for example 32124, 32124b and extra32124. Only the
        /// down arrow starts visible. The menu div and the expandExtra div are left open here and
        /// are closed by CurrentAnchExpandEnd2.
        /// </summary>
        private const string CurrentAnchFormat2Arrow = "<div class=\"expandExtra\">\n<div class=\"center-text\">\n<a id=\"{0}\" style=\"display: block;\" onclick=\"return onExtraMenuExpandClick(this.id);\">\n<img src=\"img/arrowDown.png\" width=\"25\" height=\"12\" />\n</a><a id=\"{0}b\" style=\"display: none;\" onclick=\"return onExtraMenuCollapseClick(this.id);\">\n<img src=\"img/arrowUp.png\" width=\"25\" height=\"12\"/>\n</a>\n</div>\n<div class=\"center-text\" id=\"extra{0}\" style=\"display: none; min-width: 200px\">\n";
        /// <summary>
        /// One entry inside the hidden extra div: {0} is the entry's id and {1} its visible text.
        /// </summary>
        private const string CurrentAnchFormat2Expand = "<div class=\"center-text\">\n<a href=\"javascript: void(0)\" id=\"{0}\">{1}</a>\n</div>\n";
        /// <summary>
        /// Closes two divs. After an expander menu it ends the menu and expandExtra divs; after the
        /// store text section it ends AppStoreRowParent2 and AppStoreItemText.
        /// </summary>
        private const string CurrentAnchExpandEnd2 = "</div>\n</div>\n";

        // item expander menu item, buttons and classes must be in sync,
        // please update both at the same time.
        private const string CurrentAnchFormat3 = "<img class=\"AppStoreImageStyle\" src=\"{0}\" width=\"{1}\" height=\"{2}\"/>\n";

        // <title>My XApps</title>
        private const string newTabHead = "<!DOCTYPE html>\n<html lang=\"en\">\n<head>\n<meta charset=\"UTF-8\">\n <meta name=\"viewport\" content=\"width=device-width, initial-scale=1, maximum-scale=1\">\n<title>{0}</title>\n<script src=\"Scripts/jquery.min.js\"></script>\n<script src=\"Scripts/bootstrap.min.js\"></script>\n<script src=\"Scripts/require.js\" data-main=\"Scripts/require-config.js\"></script>\n<script type=\"text/javascript\" src=\"Scripts/xhomepage.js\"></script>\n<link rel=\"stylesheet\" type=\"text/css\" href=\"css/main.css\">\n</head>\n";
        /// <summary>
        /// Opens the body for both the new-tab and library pages; newTabBodyBottom later closes
        /// both body and html.
        /// </summary>
        private const string newTabBodyTop = "<body id=\"page2\" class=\"xparent-container\" oncontextmenu=\"return false;\" ondragstart=\"return false;\" ondrop=\"return false;\">\n";
        private const string newTabBodyBottom = "</body>\n</html>\n";

        /// <summary>
        /// {0} is used as an element name, not as text. With "MyApps" this opens &lt;MyApps
        /// pageId=''&gt;, which newTabAppListBottom, formatted with the same name, closes, so both
        /// calls must pass the same value.
        /// </summary>
        private const string newTabAppListTop = "<div class=\"row lib-row-buffer\">\n<{0} pageId=''>\n";
        private const string newTabAppListUlTop = "<ul id=\"triple\">\n";
        private const string newTabAppListUlBottom = "</ul>\n";
        private const string newTabAppListBottom = "</{0}>\n</div>\n";
        /// <summary>
        /// {0} becomes the li id (the entry's Tag) and {1} the name attribute (the "DisplayName
        /// DisplayReleaseMain" string). The inner center-text div is closed by the tail of
        /// newTabAppListLiContent3.
        /// </summary>
        private const string newTabAppListLiTop = "<li id=\"{0}\" class=\"show\" name=\"{1}\">\n\t<div class=\"center-text\">\n";
        private const string newTabAppListLiBottom = "</li>\n";

        // display name
        private const string newTabAppListLiContent1 = "\t<div class=\"center-text font-large\">{0}</div>\n";
        /// <summary>
        /// Local apps get a script-only anchor whose id is the Tag. Web links use
        /// newTabAppListLiContent2Web instead, with ApplicationPath as the href opened in a new
        /// tab. Either anchor is closed by newTabAppListLiContent3.
        /// </summary>
        private const string newTabAppListLiContent2 = "\t<a href=\"javascript: void(0)\" id=\"{0}\" >\n";
        private const string newTabAppListLiContent2Web = "\t<a href=\"{0}\" target=\"_blank\">\n";
        private const string newTabAppListLiContent3 = "\t\t<img src=\"{0}\" width=\"100px\" height=\"100px\"/>\n\t</a>\n\t</div>\n";
        /// <summary>
        /// The Hide link id is "RemoveApp_" plus the Tag, for example RemoveApp_abc; only the
        /// new-tab page writes this link.
        /// </summary>
        private const string newTabAppListLiContent4 = "\t<div class=\"center-text\"><a class=\"removeButton\" href=\"javascript: void(0)\" id=\"RemoveApp_{0}\" onclick=\"onRemoveClick(this);\" >Hide</a></div>\n";
        /// <summary>
        /// Customize and More Apps buttons plus the restore-popup list, which starts hidden.
        /// SaveNewTabFile appends the bottom part right after this, so the list is written with no
        /// entries.
        /// </summary>
        private const string newTabRestoreSectionTop = "<div class=\"row lib-bot-buffer\">\n\t<button class= \"xButton\" onclick=\"EditButtonOnClick(this)\">Customize</button>\n<button class= \"xButton\" id=\"RestoreButton\" onmousedown=\"RestoreButton(event)\">More Apps...</button>\n\t<ul id=\"restore-popup\" style=\"Display: none\">\n";
        private const string newTabRestoreSectionBottom = "<!-- End of list restore -->\n\t</ul>\n</div>\n";

        /// <summary>
        /// Writes the store page in this order: body start, one row per entry in list order,
        /// BodyEnd. PrepareAppStoreFile then adds the head and html wrapper and writes the file. An
        /// empty list still yields a full page with an empty container, while a null list throws in
        /// the foreach before any file is written.
        /// </summary>
        public void SaveStoreFile(int availableUpgrade, List<AppStoreInfo> upgradeStoreInfos)
        {
            var body = new StringBuilder();
            AppendBodyBegin(availableUpgrade, BodyBeginFormat3, body);

            foreach (var appStoreInfo in upgradeStoreInfos)
            {
                CreateAppStoreItemRow(body, appStoreInfo);
            }

            body.Append(BodyEnd);

            PrepareAppStoreFile(body);
        }

        private static void PrepareAppStoreFile(StringBuilder body)
        {
            var headString = string.Format(HeadFormat, ApplicationStore);
            // The StringBuilder is rendered through its ToString when formatted as {2}, giving
            // HtmlBegin, head, body and HtmlEnd in that order.
            var appstoreHtmlString = string.Format("{0}{1}{2}{3}", HtmlBegin, headString, body, HtmlEnd);

            //// ready to write the string to the AppStore.html file
            ////    <title>XApp Store</title>
            File.WriteAllText(DataDirectoryLocator.GetAppStoreUriFullName(), appstoreHtmlString);
        }

        /// <summary>
        /// Emits one store row: an AppStoreRowParent div holding the image, text-and-links and
        /// try-button sections in that order. Each helper closes its own divs, so the final DivEnd
        /// closes only the row.
        /// </summary>
        private static void CreateAppStoreItemRow(StringBuilder body, AppStoreInfo appStoreInfo)
        {
            body.Append(AppStoreItemDivBegin);

            MakeImageDivSection(body, appStoreInfo);
            MakeTextAndLinksDivSection(body, appStoreInfo);
            MakeTryItNowDivSection(body, appStoreInfo);

            body.Append(DivEnd);
        }

        /// <summary>
        /// IconPath goes into the img src unchanged at a fixed 100px size; a null path yields an
        /// empty src, since string.Format renders null as empty.
        /// </summary>
        private static void MakeImageDivSection(StringBuilder body, AppStoreInfo appStoreInfo)
        {
            var currentAnchorPart2 = string.Format(CurrentAnchFormat3, appStoreInfo.IconPath, ImageWidth, ImageHeight);
            body.Append("<div class=\"AppStoreItemImage\">\n");

            body.Append(currentAnchorPart2);
            body.Append(DivEnd);
        }

        /// <summary>
        /// Writes the description and detail paragraphs, then a nested AppStoreRowParent2 div
        /// holding up to three links, each dropped when its URL is empty. Null text values add
        /// nothing to the concatenation. The trailing CurrentAnchExpandEnd2 closes both the link
        /// div and the text div opened here.
        /// </summary>
        private static void MakeTextAndLinksDivSection(StringBuilder body, AppStoreInfo appStoreInfo)
        {
            body.Append("<div class=\"AppStoreItemText\">\n");

            //// Description heading
            var storeStringDescription = "<p class=\"AppStorepLimit font-large\">" + appStoreInfo.Description + "</p>\n";
            body.Append(storeStringDescription);

            //// place the detail descripion about the status quo for this software
            var storeStringDetailDescription = "<p class=\"AppStorepLimit\">" + appStoreInfo.DetailDescription + "</p>\n";
            body.Append(storeStringDetailDescription);

            body.Append("<div class=\"AppStoreRowParent2\">\n");
            // StoreTag suffixes each link id: with tag abc the ids are more_abc, how_abc and
            // sys_abc.
            var id = appStoreInfo.StoreTag;

            AppendStoreLink(body, "more_{0}", id, "More information", appStoreInfo.MoreInformation, "AppStoreMoreInfo");

            AppendStoreLink(body, "how_{0}", id, "How to order", appStoreInfo.HowToOrder, "AppStoreHowToOrder");

            AppendStoreLink(body, "sys_{0}", id, "System requirements", appStoreInfo.SystemRequirements, "AppStoreSystemReq");

            body.Append(CurrentAnchExpandEnd2);
        }

        private static void MakeTryItNowDivSection(StringBuilder body, AppStoreInfo appStoreInfo)
        {
            // An empty or null TryItNow keeps the anchor but switches its class to xNoButton, and
            // the href is then empty. The anchor id is try_ plus StoreTag.
            var buttonStyle = string.IsNullOrEmpty(appStoreInfo.TryItNow) ? "xNoButton" : "xButton";

            var tryItNowAnchor = "<a class=\"" + buttonStyle + "\" href=\"" + appStoreInfo.TryItNow + "\" id=\"try_" + appStoreInfo.StoreTag + "\" target=\"_blank\"><h4>Try</h4></a>\n";

            body.Append("<div class=\"AppStoreTryItButton\">\n");
            body.Append(tryItNowAnchor);
            body.Append(DivEnd);
        }

        /// <summary>
        /// Skips the whole div, not just the anchor, when the URL is null or empty, so a missing
        /// link leaves no empty box. The format argument is expanded first: "how_{0}" with id abc
        /// gives how_abc. The outer format then places that id as {0}, the link text as {1} and the
        /// URL as {2}.
        /// </summary>
        private static void AppendStoreLink(StringBuilder body, string format, string id, string tagString, string urlString, string divClassSpecifier)
        {
            if (string.IsNullOrEmpty(urlString))
            {
                return;
            }

            var storeString = "<div class=\"" + divClassSpecifier + "\">\n";
            body.Append(storeString);
            body.Append(string.Format("<a href=\"{2}\" id=\"{0}\" target=\"_blank\">{1}</a>\n", string.Format(format, id), tagString, urlString));
            body.Append(DivEnd);
        }

        //// <title>My XApps</title>
        public void SaveNewTabFile(int availableUpgrade, List<AppLibInfo> appLibInfos, List<AppLibInfo> appWebLinkInfos)
        {
            // Builds the new-tab page in this order: head titled My XApps, body, the customize and
            // restore controls, then a MyApps element holding two ul lists, local apps first and
            // web links second. Expander numbering starts here and runs across both lists. The
            // first entry with menu items gets 32124 and the next gets 32125, while entries
            // without items take no number.
            var expanderStartId = TagProvider.ExpanderStartID;

            var body = new StringBuilder();
            // newTabHead already carries the doctype and the html open tag, so nothing wraps this
            // body afterwards and the string is written as built.
            body.Append(string.Format(newTabHead, "My XApps")).Append(newTabBodyTop).Append(newTabRestoreSectionTop);
            body.Append(newTabRestoreSectionBottom);

            body.Append(string.Format(newTabAppListTop, "MyApps")).Append(newTabAppListUlTop);

            foreach (var appLibInfo in appLibInfos)
            {
                // This is both the visible name and the li name attribute. For example,
                // DisplayName Viewer and DisplayReleaseMain 3.0 give "Viewer 3.0"; a null part
                // leaves just the space.
                var result = string.Format("{0} {1}", appLibInfo.DisplayName, appLibInfo.DisplayReleaseMain);
                body.Append(string.Format(newTabAppListLiTop, appLibInfo.Tag, result))
                    .Append(string.Format(newTabAppListLiContent2, appLibInfo.Tag))
                    .Append(string.Format(newTabAppListLiContent3, appLibInfo.IconPath))
                    .Append(string.Format(newTabAppListLiContent1, result))
                    .Append(string.Format(newTabAppListLiContent4, appLibInfo.Tag));

                // The counter moves only when a dropdown was actually written, keeping ids
                // consecutive among the entries that have one.
                if (AppendExpanderItems(appLibInfo.AppExpanderItemList, expanderStartId, body))
                {
                    expanderStartId++;
                }

                body.Append(newTabAppListLiBottom);
            }

            // Closes the local-app list and opens a second list with the same markup for web
            // links, so the two groups render as separate lists.
            body.Append(newTabAppListUlBottom).Append(newTabAppListUlTop);

            foreach (var appWebLinkInfo in appWebLinkInfos)
            {
                var result = string.Format("{0} {1}", appWebLinkInfo.DisplayName, appWebLinkInfo.DisplayReleaseMain);
                body.Append(string.Format(newTabAppListLiTop, appWebLinkInfo.Tag, result))
                    .Append(string.Format(newTabAppListLiContent2Web, appWebLinkInfo.ApplicationPath))
                    .Append(string.Format(newTabAppListLiContent3, appWebLinkInfo.IconPath))
                    .Append(string.Format(newTabAppListLiContent1, result))
                    .Append(string.Format(newTabAppListLiContent4, appWebLinkInfo.Tag));

                if (AppendExpanderItems(appWebLinkInfo.AppExpanderItemList, expanderStartId, body))
                {
                    expanderStartId++;
                }

                body.Append(newTabAppListLiBottom);
            }

            body.Append(newTabAppListUlBottom);
            // Closes the MyApps element and its row div, then the body and html.
            body.Append(string.Format(newTabAppListBottom, "MyApps")).Append(newTabBodyBottom);

            //// ready to write the string to the new tab file
            ////    <title>My XApps</title>
            File.WriteAllText(DataDirectoryLocator.GetNewTabUriFullName(), body.ToString());
        }

        //// Third page
        public void SaveLibFile(int availableUpgrade, List<AppLibInfo> appLibInfos, List<AppLibInfo> appWebLinkInfos)
        {
            // Builds the library page titled XApps, with the same two lists and expander numbering
            // as SaveNewTabFile. It leaves out the customize and restore controls and the Hide
            // link on each entry. Numbering restarts at ExpanderStartID, so the same ids can occur
            // on both pages.
            var expanderStartId = TagProvider.ExpanderStartID;

            var body = new StringBuilder();
            //// this is the common head with lines added for javascript, buttons and css along with title
            ////    <title>XApps</title>
            body.Append(string.Format(newTabHead, "XApps")).Append(newTabBodyTop);
            body.Append(string.Format(newTabAppListTop, "MyApps")).Append(newTabAppListUlTop);

            foreach (var appLibInfo in appLibInfos)
            {
                var result = string.Format("{0} {1}", appLibInfo.DisplayName, appLibInfo.DisplayReleaseMain);
                body.Append(string.Format(newTabAppListLiTop, appLibInfo.Tag, result))
                    .Append(string.Format(newTabAppListLiContent2, appLibInfo.Tag))
                    .Append(string.Format(newTabAppListLiContent3, appLibInfo.IconPath))
                    .Append(string.Format(newTabAppListLiContent1, result));

                if (AppendExpanderItems(appLibInfo.AppExpanderItemList, expanderStartId, body))
                {
                    expanderStartId++;
                }

                body.Append(newTabAppListLiBottom);
            }

            body.Append(newTabAppListUlBottom).Append(newTabAppListUlTop);

            foreach (var appWebLinkInfo in appWebLinkInfos)
            {
                var result = string.Format("{0} {1}", appWebLinkInfo.DisplayName, appWebLinkInfo.DisplayReleaseMain);
                body.Append(string.Format(newTabAppListLiTop, appWebLinkInfo.Tag, result))
                    .Append(string.Format(newTabAppListLiContent2Web, appWebLinkInfo.ApplicationPath))
                    .Append(string.Format(newTabAppListLiContent3, appWebLinkInfo.IconPath))
                    .Append(string.Format(newTabAppListLiContent1, result));

                if (AppendExpanderItems(appWebLinkInfo.AppExpanderItemList, expanderStartId, body))
                {
                    expanderStartId++;
                }

                body.Append(newTabAppListLiBottom);
            }

            body.Append(newTabAppListUlBottom);
            body.Append(string.Format(newTabAppListBottom, "MyApps")).Append(newTabBodyBottom);

            //// ready to write the string to the AppLibrary.html file
            ////    <title>XApps</title>
            File.WriteAllText(DataDirectoryLocator.GetAppLibUriFullName(), body.ToString());
        }

        /// <summary>
        /// Writes one expander block for an entry and reports whether it did. For a null or empty
        /// list nothing is written and false is returned, so the caller keeps the same number for
        /// the next entry. Otherwise the arrow block with the given number is written and true is
        /// returned, even if every item is skipped for a missing id or name. That leaves an empty
        /// dropdown that still uses up a number.
        /// </summary>
        private static bool AppendExpanderItems(List<AppExpanderItem> expanderMenus, int expanderObjectId, StringBuilder body)
        {
            if (expanderMenus == null || expanderMenus.Count <= 0)
            {
                return false;
            }

            var currentAnchor = string.Format(CurrentAnchFormat2Arrow, expanderObjectId);
            body.Append(currentAnchor);

            foreach (var expanderMenu in expanderMenus)
            {
                if (string.IsNullOrEmpty(expanderMenu.Id) || string.IsNullOrEmpty(expanderMenu.DisplayName))
                {
                    continue;
                }

                AppendExpandMenuItem(expanderMenu.Id, expanderMenu.DisplayName, body);
            }

            // Closes the hidden menu div and the expandExtra div that CurrentAnchFormat2Arrow
            // opened.
            body.Append(CurrentAnchExpandEnd2);
            return true;
        }

        /// <summary>
        /// Writes one menu entry, or nothing if the id is empty. A null name still writes the
        /// entry, with empty text, because string.Format renders null as empty.
        /// </summary>
        private static void AppendExpandMenuItem(string expandMenuId, string expandMenuName, StringBuilder body)
        {
            if (string.IsNullOrEmpty(expandMenuId))
            {
                return;
            }

            var currentAnchor = string.Format(CurrentAnchFormat2Expand, expandMenuId, expandMenuName);
            body.Append(currentAnchor);
        }

        /// <summary>
        /// Turns a positive upgrade count into a superscript, so 3 becomes
        /// &lt;sup&gt;3&lt;/sup&gt;, while zero or a negative count gives an empty string. The
        /// result is the only argument passed when formatting the given body-start template.
        /// </summary>
        private static void AppendBodyBegin(int availableUpgrade, string bodyBeginFormat, StringBuilder body)
        {
            var availableUpgradeMessage = availableUpgrade > 0 ? string.Format("<sup>{0}</sup>", availableUpgrade) : string.Empty;
            body.Append(string.Format(bodyBeginFormat, availableUpgradeMessage));
        }
    }
}

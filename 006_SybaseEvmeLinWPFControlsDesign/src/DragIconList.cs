/*
 * Observable list of picture names filled by its constructor, so it can be bound directly as a set
 * of choices. Each of the 37 names ends in '!', and they are added in alphabetical order, ignoring
 * case.
 */
using System.Collections.ObjectModel;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class DragIconList : ObservableCollection<string>
    {
        public DragIconList()
        {
            // The order of these calls is the order a bound list shows; giving a new name the '!'
            // suffix and its alphabetical place keeps the list consistent.
            Add("AppIcon!");
            Add("Application5!");
            Add("AppRectangle!");
            Add("Asterisk!");
            Add("CreateLibrary5!");
            Add("Database!");
            Add("DataPipeline!");
            Add("DataWindow5!");
            Add("Debug5!");
            Add("DisplayCurrentLibrary!");
            Add("DosEdit5!");
            Add("EAServerProfile!");
            Add("Error!");
            Add("Exclamation!");
            Add("Form!");
            Add("Function!");
            Add("Hand!");
            Add("Information!");
            Add("JaguarProfile!");
            Add("Library5!");
            Add("LibraryList5!");
            Add("LibraryOpen!");
            Add("Menu5!");
            Add("OleGenReg!");
            Add("Project!");
            Add("Query5!");
            Add("Question!");
            Add("Report5!");
            Add("RunReport5!");
            Add("ServerProfile!");
            Add("StopSign!");
            Add("Structure5!");
            Add("UserObject5!");
            Add("Warning!");
            Add("WebPBWizard!");
            Add("Window!");
            Add("WinLogo!");
        }
    }
}

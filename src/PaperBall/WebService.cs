/*
 * Declares a WebService type that has only a parameterless constructor and no other members.
 */
using System.Windows;
using System.Windows.Controls;
using PaperBall;


namespace PaperBall
{
    public class WebService
    {
        public WebService() { }
        
    }



}

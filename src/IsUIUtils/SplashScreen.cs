/*
 * Static front for one splash form: ShowSplashScreen creates and shows it, the two status methods
 * pass text to it, and CloseSplashScreen closes it and drops the reference. An image set through
 * SplashScreenImage is copied to the form only when the form is created, so it must be set before
 * ShowSplashScreen and later changes don't reach an open form. Status calls made while no form
 * exists do nothing.
 */
using System.Drawing;

// ====================================================================================
//      Class or Namespace 
// ====================================================================================
namespace IsUIUtils
{
      public static class SplashScreen
      {
            // ************************************
            //       Variable Declaration 
            // ************************************
            static SplashScreenForm m_InstandSplash           = null;
            /// <summary>
            /// Kept apart from the form so it can be set before any form exists.
            /// </summary>
            static Image            m_SplashScreenBackgroundImage;

            public static Image SplashScreenImage { get { return m_SplashScreenBackgroundImage; } set { m_SplashScreenBackgroundImage = value; } }
            // ************************************
            //             Function  
            // ************************************

            public static void   ShowSplashScreen()
            {
                  // A repeated call while a form is open does nothing, so at most one form is held
                  // here at a time.
                  if (m_InstandSplash == null)
                  {
                        // Create the splash form 
                        m_InstandSplash = new SplashScreenForm();

                        // Update Image 
                        if (m_SplashScreenBackgroundImage != null)
                              m_InstandSplash.SplashScreenImage = m_SplashScreenBackgroundImage;

                        m_InstandSplash.ShowSplashScreen();
                  }
            }
            public static void   CloseSplashScreen()
            {
                  if (m_InstandSplash != null)
                  {
                        m_InstandSplash.CloseSplashScreen();
                        // Clearing the field lets a later ShowSplashScreen build a fresh form.
                        m_InstandSplash = null;
                  }
            }
            public static void   UdpateStatusText(string Text,string Text2)
            {
                  if (m_InstandSplash != null)
                  {
                        m_InstandSplash.UdpateStatusText(Text, Text2);
                  }
            }
            public static void   UdpateStatusTextWithStatus(string Text, string Text2,TypeOfMessage tom)
            {
                  if (m_InstandSplash != null)
                  {
                        m_InstandSplash.UdpateStatusTextWithStatus(Text, Text2, tom);
                  }
            }
      }
}

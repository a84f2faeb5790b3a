/*
 * Draws a list of cdruh entries into image1 as rows of icon, index and jmeno, and titles the
 * window for terraforming when typparametru is Terraform_plus or Terraform_minus. For any other
 * typparametru, the name label and the help link are hidden. The help handler then does nothing
 * either. The stored typparametru is the only state shared between the constructor and that
 * handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using nutilitywpf2D;
using server5.moje_komponenty;

namespace server5
    {
    /// <summary>
    /// Interaction logic for fplaneta_info.xaml
    /// </summary>
    public partial class Fplaneta_info : Window
        {
        TypParametru typparametru;

       public Fplaneta_info(mujarraylist alist,TypParametru typparametru)
            {
            InitializeComponent();

            this.typparametru=typparametru;

            if (typparametru==TypParametru.Terraform_plus || typparametru==TypParametru.Terraform_minus)
                {
                this.Title=caplikace.CJMENOTERRAFORM +" detail";
                ljmeno.Content = caplikace.CJMENOTERRAFORM;
                }
            else
                {
                ljmeno.Visibility = Visibility.Hidden;
                link_help.Visibility = Visibility.Hidden;
                }


            // Rows start at (10, 25), and only y advances; x never changes.
            int x = 10;
            int y = 25;

            crendertarget target = new crendertarget(image1.Width, image1.Height);
            using (DrawingContext drawingContext = target.dvisual.RenderOpen())
                {
                 foreach (cdruh  cdruh in alist)
                 {
                 // Entries with index 0 or below are skipped entirely and take no vertical space.
                 if (cdruh.index>0)
                     {
                     // An entry whose jmeno is empty or whitespace draws nothing but leaves a
                     // 30-unit gap instead of the 20-unit row step. For example, named, named,
                     // blank, named entries are drawn at y 25, 45 and then 95.
                     if (cdruh.jmeno.Trim().Length>0)
                        {
                        nutilitywpf2D.cutilitywpf2D.kresliobrscislem(drawingContext,cdruh.Obr, x, y,cdruh.index.ToString()+"    "+cdruh.jmeno);
                        y += 20;
                        }
                     else
                        y += 30;
                     }
                }
                }
            target.render(image1);
            }


        private void mLClose_MouseDown(object sender, MouseButtonEventArgs e)
            {
            Close();
            }

        private void link_help_MouseDown(object sender, MouseButtonEventArgs e)
            {
            // Same test as in the constructor, so the manual page opens only in terraform mode,
            // which is the only mode where the link is visible.
            if (typparametru == TypParametru.Terraform_plus || typparametru == TypParametru.Terraform_minus)
                nutilitywpf2D.utility.wwwopen("www.spacegame.example/manual_terraform.htm");

            }
        

        }
    }

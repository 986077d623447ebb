/*
 * Shows a map scale bar whose text and pixel width mirror the map render's ruler. Changes to
 * MapRender, to MapCentre (whose Calculated event is followed) and to ScaleWidthInPx all call
 * Update, which reads the ruler's text and span. StrokeThickness keeps the derived
 * HalfStrokeThickness and WidthWithStrokeThickness in step, and these are exposed as dependency
 * properties for drawing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Map.Common.Tiles;
using GALVETIX.Map.Wpf.Engine;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView
{
    public class ScaleControl : UserControl
   {
      public static readonly DependencyProperty MapCentreProperty =
         DependencyProperty.Register( nameof( MapCentre ), typeof( MapCentre ), typeof( ScaleControl ), new PropertyMetadata( ( o, args ) =>
         {
            // Moves the Calculated subscription from the old centre to the new one, so only the
            // current centre triggers updates, then refreshes at once.
            if ( args.OldValue != null )
            {
                  ((MapCentre) args.OldValue).Calculated -= ((ScaleControl) o).Update;
            }
            if ( args.NewValue != null )
            {
                  ((MapCentre) args.NewValue).Calculated += ((ScaleControl) o).Update;
            }
                  ((ScaleControl) o).Update( null, null );
         } ) );

      public MapCentre MapCentre
      {
         get { return (MapCentre)GetValue( MapCentreProperty ); }
         set { SetValue( MapCentreProperty, value ); }
      }

      public static readonly DependencyProperty MapRenderProperty =
         DependencyProperty.Register( nameof( MapRender ), typeof( MapRender ), typeof( ScaleControl ), new PropertyMetadata( ( o, args ) =>
         {
                  ((ScaleControl) o).Update( null, null );
         } ) );

      public MapRender MapRender
      {
         get { return (MapRender)GetValue( MapRenderProperty ); }
         set { SetValue( MapRenderProperty, value ); }
      }

      public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register( nameof( Text ), typeof( string ), typeof( ScaleControl ), new PropertyMetadata( null, null, (o, value )=> string.IsNullOrWhiteSpace( value as string ) ? null : value ) );

      public string Text
      {
         get { return (string)GetValue( TextProperty ); }
         set { SetValue( TextProperty, value ); }
      }

      /// <summary>
      /// Update writes this property, and its change callback calls Update again. The second pass
      /// computes the same width, so no further change fires and the cycle stops. The value stays
      /// 110 until the first update.
      /// </summary>
      public static readonly DependencyProperty ScaleWidthInPxProperty =
         DependencyProperty.Register( nameof( ScaleWidthInPx ), typeof( double ), typeof( ScaleControl ), new PropertyMetadata( 110.0, ( o, args ) =>
         {
                    ( (ScaleControl) o).Update( null, null );
         } ) );


      public double ScaleWidthInPx
      {
         get { return (double)GetValue( ScaleWidthInPxProperty ); }
         set { SetValue( ScaleWidthInPxProperty, value ); }
      }

      public static readonly DependencyProperty StrokeThicknessProperty =
         DependencyProperty.Register( nameof( StrokeThickness ), typeof( double ), typeof( ScaleControl ), new PropertyMetadata( 2.0, ( o, args ) =>
         {
                    var control = (ScaleControl) o;
                    // Example: thickness 2 gives a half of 1 and, with a width of 110, a total of
                    // 112.
                    control.HalfStrokeThickness = ((double)args.NewValue) / 2;
                    control.WidthWithStrokeThickness = control.ScaleWidthInPx + control.StrokeThickness;
         } ) );

      public double StrokeThickness
      {
         get { return (double)GetValue( StrokeThicknessProperty ); }
         set { SetValue( StrokeThicknessProperty, value ); }
      }

      public static readonly DependencyProperty WidthWithStrokeThicknessProperty =
         DependencyProperty.Register( nameof( WidthWithStrokeThickness ), typeof( double ), typeof( ScaleControl ), new PropertyMetadata( 0.0 ) );

      public double WidthWithStrokeThickness
      {
         get { return (double)GetValue( WidthWithStrokeThicknessProperty ); }
         set { SetValue( WidthWithStrokeThicknessProperty, value ); }
      }

      public static readonly DependencyProperty HalfStrokeThicknessProperty =
         DependencyProperty.Register( nameof( HalfStrokeThickness ), typeof( double ), typeof( ScaleControl ), new PropertyMetadata( 1.0 ) );

      public double HalfStrokeThickness
      {
         get { return (double)GetValue( HalfStrokeThicknessProperty ); }
         set { SetValue( HalfStrokeThicknessProperty, value ); }
      }

      private void Update( Object sender, EventArgs e )
      {
         // Without a render or ruler, the text is cleared and the width is zero, so
         // WidthWithStrokeThickness equals StrokeThickness alone.
         if ( MapRender == null || MapRender.m_ruler == null )
         {
            Text = null;
            ScaleWidthInPx = 0;
            WidthWithStrokeThickness = ScaleWidthInPx + StrokeThickness;
         }
         else
         {
            // When the render's ShowRuler flag is off, the ruler's calc is run here before its
            // text and endpoints are read.
            if ( !MapRender.Flags.ShowRuler )
            {
               MapRender?.m_ruler?.calc();
            }

            var newText = MapRender.m_ruler.getText();
            // Comparing first avoids writing identical text back through coercion.
            if ( Text != newText )
            {
               Text = newText;
            }

            // The width is the ruler's span truncated to whole pixels; for example, m_x1 10.3 and
            // m_x2 120.8 give 110.5, stored as 110.
            int width = (int) ( MapRender.m_ruler.m_x2 - MapRender.m_ruler.m_x1 );
            ScaleWidthInPx = width;
            WidthWithStrokeThickness = ScaleWidthInPx + StrokeThickness;
         }
      }
   }
}

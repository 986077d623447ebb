/*
 * Keeps one hidden ContentControl per data type inside the template's PART_root grid, each built
 * from a DataTemplate. Content is switched by showing the matching control and hiding the previous
 * one. Templates come from the Templates collection, keyed by their DataType, or are looked up as
 * resources when a content type has no entry yet. Nothing is created until OnApplyTemplate finds
 * the grid, after which it registers the templates and replays the current Content.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.Controls
{
  using Grid = System.Windows.Controls.Grid;
  /// <summary>
  /// Конroль, поддерживающий рендеринг для всех коллекций шаблонов
  /// </summary>
  internal class PrerenderedControl : Control
  {
    public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object),
      typeof(PrerenderedControl),
      new PropertyMetadata(OnContentChanged));

    public object Content
    {
      get => GetValue(ContentProperty);
      set => SetValue(ContentProperty, value);
    }


    public static readonly DependencyProperty TemplatesProperty = DependencyProperty.Register("Templates",
      typeof(ObservableCollection<DataTemplate>), typeof(PrerenderedControl), new PropertyMetadata(OnTemplatesChanged));


    public ObservableCollection<DataTemplate> Templates
    {
      get => (ObservableCollection<DataTemplate>)GetValue(TemplatesProperty);
      set => SetValue(TemplatesProperty, value);
    }

    /// <summary>
    /// Detaches from the old collection and forgets its types, then attaches to the new one and
    /// registers its templates. Templates whose DataType is not a Type are skipped.
    /// </summary>
    private static void OnTemplatesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (!(d is PrerenderedControl pc))
        return;
      if (e.OldValue is ObservableCollection<DataTemplate> oldValue)
      {
        oldValue.CollectionChanged -= pc.OnCollectionChanged;
        foreach (DataTemplate oldItem in oldValue)
        {
          if (oldItem.DataType is Type oldType)
            pc.m_ccs.Remove(oldType);
        }
      }
      if (!(e.NewValue is ObservableCollection<DataTemplate> newValue))
        return;
      newValue.CollectionChanged += pc.OnCollectionChanged;
      foreach (DataTemplate newItem in newValue)
      {
        if (newItem.DataType is Type newType)
          pc.InitAndAddTemplate(newType, newItem);
      }
    }

    /// <summary>
    /// Mirrors collection edits into the map: types of removed templates are dropped and added ones
    /// are registered. A Reset carries no old items, so it drops nothing.
    /// </summary>
    private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      if (e.OldItems != null)
      {
        foreach (DataTemplate oldItem in e.OldItems)
        {
          if (oldItem.DataType is Type type)
            m_ccs.Remove(type);
        }
      }

      if (e.NewItems == null)
        return;

      foreach (DataTemplate newItem in e.NewItems)
      {
        if (newItem.DataType is Type type)
          InitAndAddTemplate(type, newItem);
      }
    }

    /// <summary>
    /// Before the template is applied, m_grid is null and InitAndAddTemplate does nothing, so the
    /// templates and current Content are registered again here once PART_root exists.
    /// </summary>
    public override void OnApplyTemplate()
    {
      m_grid = this.GetTemplateChild("PART_root") as Grid;

      if (m_grid == null)
        return;

      if (Templates != null)
      {
        foreach (DataTemplate template in Templates)
        {
          if (template.DataType is Type type)
            InitAndAddTemplate(type, template);
        }
      }

      if (Content != null)
        OnContentChanged(this, new DependencyPropertyChangedEventArgs(ContentProperty, null, Content));
    }

    private static void OnContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (!(d is PrerenderedControl pc))
        return;

      // The outgoing control is hidden, cleared and given the top z-index. This also happens when
      // the new value is null, which leaves nothing visible.
      if (pc.m_currentCc != null)
      {
        pc.m_currentCc.Visibility = Visibility.Hidden;
        pc.m_currentCc.Content = null;
        Panel.SetZIndex(pc.m_currentCc, Int32.MaxValue);
      }

      if (e.NewValue == null)
        return;

      var newValueType = e.NewValue.GetType();

      // Types without an entry fall back to an implicit DataTemplate resource keyed by the exact
      // runtime type. If neither exists, cc stays null and nothing is shown.
      if (!pc.m_ccs.TryGetValue(newValueType, out var cc)
          && pc.TryFindResource(new DataTemplateKey(newValueType)) is DataTemplate template)
      {
        cc = pc.InitAndAddTemplate(newValueType, template);
      }

      if (cc == null)
        return;

      cc.Visibility = Visibility.Visible;
      cc.Content = e.NewValue;
      Panel.SetZIndex(cc, 0);
      pc.m_currentCc = cc;
    }

    /// <summary>
    /// Returns null until the grid exists. Each new control is added hidden to the grid and becomes
    /// the map entry for its type, replacing any earlier entry.
    /// </summary>
    private ContentControl InitAndAddTemplate(Type type, DataTemplate template)
    {
      if (m_grid == null)
        return null;

      var cc = new ContentControl
      {
        ContentTemplate = template,
        Visibility = Visibility.Hidden
      };

      m_ccs[type] = cc;
      m_grid.Children.Add(m_ccs[type]);

      return cc;
    }

    /// <summary>
    /// Maps each content type to its pre-built host control; m_currentCc is the one currently
    /// shown.
    /// </summary>
    private readonly Dictionary<Type, ContentControl> m_ccs = new Dictionary<Type, ContentControl>();
    private Grid m_grid;
    private ContentControl m_currentCc;
  }
}

/*
 * Builds the page in code: it registers item templates and a template selector as resources, then
 * lays out a list grouped by GroupName, with buttons bound by name to binding-context commands.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace FenreRel
{
    public partial class AllParams : global::Microsoft.Maui.Controls.ContentPage
    {
        /// <summary>
        /// MemberNotNull lets the compiler treat ListViewAllParams as assigned once this method
        /// returns, because the method sets it from the registered list view.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.MemberNotNull(nameof(ListViewAllParams))]
        private void InitializeComponent()
        {
#pragma warning disable CS0618 // Type or member is obsolete
            global::Microsoft.Maui.Controls.Internals.INameScope scope0 = global::Microsoft.Maui.Controls.Internals.NameScope.GetNameScope(this) ?? new global::Microsoft.Maui.Controls.Internals.NameScope();
            global::Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(this, scope0);
#pragma warning restore CS0618 // Type or member is obsolete
            var listViewGroupHeaderStyle = new global::Telerik.Maui.Controls.Compatibility.DataControls.ListView.ListViewGroupStyle();
            var refreshimage = "\uf2f9";
            this.Resources.Add("refreshimage", refreshimage);

            DataTemplate _textTemplate = new DataTemplate(LoadTextEditorTemplate);
            this.Resources.Add("TextEditorTemplateKey", _textTemplate);
            DataTemplate _comboTemplate = new DataTemplate(LoadComboTemplate);
            this.Resources.Add("ComboTemplateKey", _comboTemplate);
            DataTemplate _labelOnlyTemplate = new DataTemplate(LoadLabelTemplate);
            this.Resources.Add("LabelTemplateKey", _labelOnlyTemplate);
            DataTemplate _emptyTemplate = new DataTemplate(LoadEmptyTemplate);
            this.Resources.Add("EmptyTemplateKey", _emptyTemplate);

            var AllParamsPageTempSel = new AllParamsTempSel
            {
                TextEditTemplate = _textTemplate,
                ComboTemplate = _comboTemplate,
                LabelTemplate = _labelOnlyTemplate,
                EmptyTemplate = _emptyTemplate
            };
            this.Resources.Add("AllParamsPageTempSel", AllParamsPageTempSel);

            listViewGroupHeaderStyle.SetValue(global::Telerik.Maui.Controls.Compatibility.DataControls.ItemStyle.BackgroundColorProperty, Colors.Transparent);
            this.Resources.Add("ListViewGroupHeaderStyle", listViewGroupHeaderStyle);
            DataTemplate _listViewGroupHeaderTemplate = LoadGroupHeaderTemplate();
            this.Resources.Add("ListViewGroupHeaderTemplate", _listViewGroupHeaderTemplate);

            var backButtonBehavior = new BackButtonBehavior { IsVisible = false, IsEnabled = false };
            this.SetValue(Shell.BackButtonBehaviorProperty, backButtonBehavior);
            this.Title = "";

            var pageGrid = new Grid
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(new GridLength(0.1, GridUnitType.Star)),
                    new RowDefinition(new GridLength(0.75, GridUnitType.Star)),
                    new RowDefinition(new GridLength(0.1, GridUnitType.Star))
                }
            };

            var headerLayout = new HorizontalStackLayout();
            Grid.SetRow(headerLayout, 0);
            var headerLabel = new Label
            {
                Text = "Device Signals",
                FontSize = 24d,
                FontAttributes = FontAttributes.Bold
            };
            headerLayout.Children.Add(headerLabel);
            pageGrid.Children.Add(headerLayout);

            var listViewAllParams = new global::Telerik.Maui.Controls.RadCollectionView();
            scope0.RegisterName("ListViewAllParams", listViewAllParams);
            if (listViewAllParams.StyleId == null)
            {
                listViewAllParams.StyleId = "ListViewAllParams";
            }
            ListViewAllParams = listViewAllParams;
            Grid.SetRow(listViewAllParams, 2);
            listViewAllParams.SetBinding(global::Telerik.Maui.Controls.RadCollectionView.ItemsSourceProperty, "AllParamsData");
            listViewAllParams.SetValue(global::Telerik.Maui.Controls.RadCollectionView.ItemTemplateProperty, AllParamsPageTempSel);
            listViewAllParams.SetValue(global::Telerik.Maui.Controls.RadCollectionView.ItemsLayoutProperty, new global::Telerik.Maui.Controls.CollectionView.CollectionViewGridLayout());
            listViewAllParams.GroupDescriptors.Add(new global::Telerik.Maui.Controls.Data.PropertyGroupDescriptor { PropertyName = "GroupName" });
            listViewAllParams.SetValue(global::Telerik.Maui.Controls.RadCollectionView.GroupHeaderTemplateProperty, LoadGroupHeaderTemplate());
            pageGrid.Children.Add(listViewAllParams);

            var backLayout = new HorizontalStackLayout { HorizontalOptions = LayoutOptions.Start };
            Grid.SetRow(backLayout, 3);
            var backButton = new Button
            {
                Text = "Back",
                BackgroundColor = Colors.LightGray,
                HeightRequest = 40d
            };
            backButton.SetBinding(Button.CommandProperty, "BackFromConfigPageCMD");
            backButton.SetAppThemeColor(Button.TextColorProperty, Colors.Black, Colors.Black);
            backLayout.Children.Add(backButton);
            pageGrid.Children.Add(backLayout);

            var actionLayout = new HorizontalStackLayout { HorizontalOptions = LayoutOptions.Center };
            Grid.SetRow(actionLayout, 3);
            var disconnectButton = new Button
            {
                Text = "Disconnect",
                BackgroundColor = Colors.LightGray,
                HeightRequest = 40d
            };
            disconnectButton.SetBinding(Button.CommandProperty, "DisconnectCMD");
            disconnectButton.SetBinding(VisualElement.IsEnabledProperty, "ShowDisConnButton");
            disconnectButton.SetAppThemeColor(Button.TextColorProperty, Colors.Black, Colors.Black);
            actionLayout.Children.Add(disconnectButton);
            var readButton = new Button
            {
                Text = "Read",
                BackgroundColor = Colors.LightGray,
                HeightRequest = 40d
            };
            readButton.SetBinding(Button.CommandProperty, "ReadConfigDataCMD");
            readButton.SetBinding(VisualElement.IsEnabledProperty, "ShowReadButton");
            readButton.SetAppThemeColor(Button.TextColorProperty, Colors.Black, Colors.Black);
            actionLayout.Children.Add(readButton);
            var writeButton = new Button
            {
                Text = "Write",
                BackgroundColor = Colors.LightGray,
                HeightRequest = 40d
            };
            writeButton.SetBinding(Button.CommandProperty, "WriteDataItemsCMD");
            writeButton.SetBinding(VisualElement.IsEnabledProperty, "ShowWriteButton");
            writeButton.SetAppThemeColor(Button.TextColorProperty, Colors.Black, Colors.Black);
            actionLayout.Children.Add(writeButton);
            var activityIndicator = new ActivityIndicator
            {
                IsVisible = true,
                IsEnabled = true,
                Color = Colors.Black,
                HeightRequest = 40d
            };
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "ShowSpinnerOnConfigPage");
            actionLayout.Children.Add(activityIndicator);
            pageGrid.Children.Add(actionLayout);

            var detailsLayout = new HorizontalStackLayout { HorizontalOptions = LayoutOptions.End };
            Grid.SetRow(detailsLayout, 3);
            var advDetailsButton = new Button
            {
                Text = "Adv Details",
                BackgroundColor = Colors.LightGray,
                HeightRequest = 40d,
                AutomationId = "apBtnAdvDet"
            };
            advDetailsButton.SetBinding(Button.CommandProperty, "AdvDetailsAllParamsPageCMD");
            advDetailsButton.SetAppThemeColor(Button.TextColorProperty, Colors.Black, Colors.Black);
            detailsLayout.Children.Add(advDetailsButton);
            pageGrid.Children.Add(detailsLayout);

            this.Content = pageGrid;
        }
    }
}

using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Media;
using System;
using System.Collections.Generic;
namespace FenreRel.FenreRel_XamlTypeInfo {
    partial class XamlTypeInfoProvider{
        private Microsoft.UI.Xaml.Markup.IXamlMember
        CreateXamlMember(string longMemberName) {
            switch(longMemberName) {
            case "Microsoft.Maui.MauiWinUIApplication.LaunchActivatedEventArgs":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.Maui.MauiWinUIApplication");
                XamlMember xamlMember = new XamlMember(this, "LaunchActivatedEventArgs", "Microsoft.UI.Xaml.LaunchActivatedEventArgs");
                xamlMember.Getter = get_0_MauiWinUIApplication_LaunchActivatedEventArgs;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Microsoft.Maui.MauiWinUIApplication.Services":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.Maui.MauiWinUIApplication");
                XamlMember xamlMember = new XamlMember(this, "Services", "System.IServiceProvider");
                xamlMember.Getter = get_1_MauiWinUIApplication_Services;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Microsoft.Maui.MauiWinUIApplication.Application":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.Maui.MauiWinUIApplication");
                XamlMember xamlMember = new XamlMember(this, "Application", "Microsoft.Maui.IApplication");
                xamlMember.Getter = get_2_MauiWinUIApplication_Application;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Microsoft.Maui.Platform.MauiNavigationView.NavigationViewBackButtonMargin":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.Maui.Platform.MauiNavigationView");
                XamlMember xamlMember = new XamlMember(this, "NavigationViewBackButtonMargin", "Microsoft.UI.Xaml.Thickness");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_3_MauiNavigationView_NavigationViewBackButtonMargin;
                xamlMember.Setter = set_3_MauiNavigationView_NavigationViewBackButtonMargin;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.AlwaysShowHeader":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "AlwaysShowHeader", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_4_NavigationView_AlwaysShowHeader;
                xamlMember.Setter = set_4_NavigationView_AlwaysShowHeader;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.AutoSuggestBox":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "AutoSuggestBox", "Microsoft.UI.Xaml.Controls.AutoSuggestBox");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_5_NavigationView_AutoSuggestBox;
                xamlMember.Setter = set_5_NavigationView_AutoSuggestBox;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.CompactModeThresholdWidth":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "CompactModeThresholdWidth", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_6_NavigationView_CompactModeThresholdWidth;
                xamlMember.Setter = set_6_NavigationView_CompactModeThresholdWidth;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.CompactPaneLength":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "CompactPaneLength", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_7_NavigationView_CompactPaneLength;
                xamlMember.Setter = set_7_NavigationView_CompactPaneLength;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.ContentOverlay":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "ContentOverlay", "Microsoft.UI.Xaml.UIElement");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_8_NavigationView_ContentOverlay;
                xamlMember.Setter = set_8_NavigationView_ContentOverlay;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.DisplayMode":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "DisplayMode", "Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_9_NavigationView_DisplayMode;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.ExpandedModeThresholdWidth":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "ExpandedModeThresholdWidth", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_10_NavigationView_ExpandedModeThresholdWidth;
                xamlMember.Setter = set_10_NavigationView_ExpandedModeThresholdWidth;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.FooterMenuItems":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "FooterMenuItems", "System.Collections.Generic.IList`1<Object>");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_11_NavigationView_FooterMenuItems;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.FooterMenuItemsSource":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "FooterMenuItemsSource", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_12_NavigationView_FooterMenuItemsSource;
                xamlMember.Setter = set_12_NavigationView_FooterMenuItemsSource;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.Header":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "Header", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_13_NavigationView_Header;
                xamlMember.Setter = set_13_NavigationView_Header;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.HeaderTemplate":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "HeaderTemplate", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_14_NavigationView_HeaderTemplate;
                xamlMember.Setter = set_14_NavigationView_HeaderTemplate;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.IsBackButtonVisible":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "IsBackButtonVisible", "Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_15_NavigationView_IsBackButtonVisible;
                xamlMember.Setter = set_15_NavigationView_IsBackButtonVisible;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.IsBackEnabled":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "IsBackEnabled", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_16_NavigationView_IsBackEnabled;
                xamlMember.Setter = set_16_NavigationView_IsBackEnabled;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.IsPaneOpen":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "IsPaneOpen", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_17_NavigationView_IsPaneOpen;
                xamlMember.Setter = set_17_NavigationView_IsPaneOpen;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.IsPaneToggleButtonVisible":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "IsPaneToggleButtonVisible", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_18_NavigationView_IsPaneToggleButtonVisible;
                xamlMember.Setter = set_18_NavigationView_IsPaneToggleButtonVisible;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.IsPaneVisible":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "IsPaneVisible", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_19_NavigationView_IsPaneVisible;
                xamlMember.Setter = set_19_NavigationView_IsPaneVisible;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.IsSettingsVisible":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "IsSettingsVisible", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_20_NavigationView_IsSettingsVisible;
                xamlMember.Setter = set_20_NavigationView_IsSettingsVisible;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.IsTitleBarAutoPaddingEnabled":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "IsTitleBarAutoPaddingEnabled", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_21_NavigationView_IsTitleBarAutoPaddingEnabled;
                xamlMember.Setter = set_21_NavigationView_IsTitleBarAutoPaddingEnabled;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.MenuItemContainerStyle":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "MenuItemContainerStyle", "Microsoft.UI.Xaml.Style");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_22_NavigationView_MenuItemContainerStyle;
                xamlMember.Setter = set_22_NavigationView_MenuItemContainerStyle;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.MenuItemContainerStyleSelector":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "MenuItemContainerStyleSelector", "Microsoft.UI.Xaml.Controls.StyleSelector");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_23_NavigationView_MenuItemContainerStyleSelector;
                xamlMember.Setter = set_23_NavigationView_MenuItemContainerStyleSelector;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.MenuItemTemplate":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "MenuItemTemplate", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_24_NavigationView_MenuItemTemplate;
                xamlMember.Setter = set_24_NavigationView_MenuItemTemplate;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.MenuItemTemplateSelector":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "MenuItemTemplateSelector", "Microsoft.UI.Xaml.Controls.DataTemplateSelector");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_25_NavigationView_MenuItemTemplateSelector;
                xamlMember.Setter = set_25_NavigationView_MenuItemTemplateSelector;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.MenuItems":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "MenuItems", "System.Collections.Generic.IList`1<Object>");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_26_NavigationView_MenuItems;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.MenuItemsSource":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "MenuItemsSource", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_27_NavigationView_MenuItemsSource;
                xamlMember.Setter = set_27_NavigationView_MenuItemsSource;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.OpenPaneLength":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "OpenPaneLength", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_28_NavigationView_OpenPaneLength;
                xamlMember.Setter = set_28_NavigationView_OpenPaneLength;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.OverflowLabelMode":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "OverflowLabelMode", "Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_29_NavigationView_OverflowLabelMode;
                xamlMember.Setter = set_29_NavigationView_OverflowLabelMode;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.PaneCustomContent":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "PaneCustomContent", "Microsoft.UI.Xaml.UIElement");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_30_NavigationView_PaneCustomContent;
                xamlMember.Setter = set_30_NavigationView_PaneCustomContent;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.PaneDisplayMode":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "PaneDisplayMode", "Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_31_NavigationView_PaneDisplayMode;
                xamlMember.Setter = set_31_NavigationView_PaneDisplayMode;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.PaneFooter":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "PaneFooter", "Microsoft.UI.Xaml.UIElement");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_32_NavigationView_PaneFooter;
                xamlMember.Setter = set_32_NavigationView_PaneFooter;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.PaneHeader":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "PaneHeader", "Microsoft.UI.Xaml.UIElement");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_33_NavigationView_PaneHeader;
                xamlMember.Setter = set_33_NavigationView_PaneHeader;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.PaneTitle":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "PaneTitle", "String");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_34_NavigationView_PaneTitle;
                xamlMember.Setter = set_34_NavigationView_PaneTitle;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.PaneToggleButtonStyle":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "PaneToggleButtonStyle", "Microsoft.UI.Xaml.Style");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_35_NavigationView_PaneToggleButtonStyle;
                xamlMember.Setter = set_35_NavigationView_PaneToggleButtonStyle;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.SelectedItem":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "SelectedItem", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_36_NavigationView_SelectedItem;
                xamlMember.Setter = set_36_NavigationView_SelectedItem;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.SelectionFollowsFocus":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "SelectionFollowsFocus", "Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_37_NavigationView_SelectionFollowsFocus;
                xamlMember.Setter = set_37_NavigationView_SelectionFollowsFocus;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.SettingsItem":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "SettingsItem", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_38_NavigationView_SettingsItem;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.ShoulderNavigationEnabled":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "ShoulderNavigationEnabled", "Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_39_NavigationView_ShoulderNavigationEnabled;
                xamlMember.Setter = set_39_NavigationView_ShoulderNavigationEnabled;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.NavigationView.TemplateSettings":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationView");
                XamlMember xamlMember = new XamlMember(this, "TemplateSettings", "Microsoft.UI.Xaml.Controls.NavigationViewTemplateSettings");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_40_NavigationView_TemplateSettings;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.TreeViewNode.Children":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                XamlMember xamlMember = new XamlMember(this, "Children", "System.Collections.Generic.IList`1<Microsoft.UI.Xaml.Controls.TreeViewNode>");
                xamlMember.Getter = get_41_TreeViewNode_Children;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.TreeViewNode.Content":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                XamlMember xamlMember = new XamlMember(this, "Content", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_42_TreeViewNode_Content;
                xamlMember.Setter = set_42_TreeViewNode_Content;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.TreeViewNode.Depth":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                XamlMember xamlMember = new XamlMember(this, "Depth", "Int32");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_43_TreeViewNode_Depth;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.TreeViewNode.HasChildren":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                XamlMember xamlMember = new XamlMember(this, "HasChildren", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_44_TreeViewNode_HasChildren;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.TreeViewNode.HasUnrealizedChildren":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                XamlMember xamlMember = new XamlMember(this, "HasUnrealizedChildren", "Boolean");
                xamlMember.Getter = get_45_TreeViewNode_HasUnrealizedChildren;
                xamlMember.Setter = set_45_TreeViewNode_HasUnrealizedChildren;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.TreeViewNode.IsExpanded":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                XamlMember xamlMember = new XamlMember(this, "IsExpanded", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_46_TreeViewNode_IsExpanded;
                xamlMember.Setter = set_46_TreeViewNode_IsExpanded;
                return xamlMember;
            }
            case "Microsoft.UI.Xaml.Controls.TreeViewNode.Parent":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                XamlMember xamlMember = new XamlMember(this, "Parent", "Microsoft.UI.Xaml.Controls.TreeViewNode");
                xamlMember.Getter = get_47_TreeViewNode_Parent;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.ListView.Primitives.ListViewGroupHeader.IsExpanded":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.ListView.Primitives.ListViewGroupHeader");
                XamlMember xamlMember = new XamlMember(this, "IsExpanded", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_48_ListViewGroupHeader_IsExpanded;
                xamlMember.Setter = set_48_ListViewGroupHeader_IsExpanded;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.ListView.Primitives.ListViewGroupHeader.IsFrozen":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.ListView.Primitives.ListViewGroupHeader");
                XamlMember xamlMember = new XamlMember(this, "IsFrozen", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_49_ListViewGroupHeader_IsFrozen;
                xamlMember.Setter = set_49_ListViewGroupHeader_IsFrozen;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.RadContentControl.CurrentVisualState":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.RadContentControl");
                XamlMember xamlMember = new XamlMember(this, "CurrentVisualState", "String");
                xamlMember.Getter = get_50_RadContentControl_CurrentVisualState;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.RadContentControl.IsLoaded":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.RadContentControl");
                XamlMember xamlMember = new XamlMember(this, "IsLoaded", "Boolean");
                xamlMember.Getter = get_51_RadContentControl_IsLoaded;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.RadContentControl.IsTemplateApplied":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.RadContentControl");
                XamlMember xamlMember = new XamlMember(this, "IsTemplateApplied", "Boolean");
                xamlMember.Getter = get_52_RadContentControl_IsTemplateApplied;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.RadContentControl.IsFocused":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.RadContentControl");
                XamlMember xamlMember = new XamlMember(this, "IsFocused", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_53_RadContentControl_IsFocused;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.Maui.Controls.Compatibility.DataControlsRenderer.UWP.UWPListView.EnableNativeFocus":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.Maui.Controls.Compatibility.DataControlsRenderer.UWP.UWPListView");
                XamlMember xamlMember = new XamlMember(this, "EnableNativeFocus", "Boolean");
                xamlMember.Getter = get_54_UWPListView_EnableNativeFocus;
                xamlMember.Setter = set_54_UWPListView_EnableNativeFocus;
                return xamlMember;
            }
            case "Telerik.Maui.Controls.Compatibility.DataControlsRenderer.UWP.UWPListView.ListView":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.Maui.Controls.Compatibility.DataControlsRenderer.UWP.UWPListView");
                XamlMember xamlMember = new XamlMember(this, "ListView", "Telerik.Maui.Controls.Compatibility.DataControls.RadListView");
                xamlMember.Getter = get_55_UWPListView_ListView;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.Maui.Controls.Compatibility.DataControlsRenderer.UWP.UWPListView.VerticalScrollBarVisibility":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.Maui.Controls.Compatibility.DataControlsRenderer.UWP.UWPListView");
                XamlMember xamlMember = new XamlMember(this, "VerticalScrollBarVisibility", "Microsoft.UI.Xaml.Controls.ScrollBarVisibility");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_56_UWPListView_VerticalScrollBarVisibility;
                xamlMember.Setter = set_56_UWPListView_VerticalScrollBarVisibility;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.RealizedItemsBufferScale":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "RealizedItemsBufferScale", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_57_RadListView_RealizedItemsBufferScale;
                xamlMember.Setter = set_57_RadListView_RealizedItemsBufferScale;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.EmptyContent":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "EmptyContent", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_58_RadListView_EmptyContent;
                xamlMember.Setter = set_58_RadListView_EmptyContent;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.EmptyContentDisplayMode":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "EmptyContentDisplayMode", "Telerik.UI.Xaml.Controls.Data.EmptyContentDisplayMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_59_RadListView_EmptyContentDisplayMode;
                xamlMember.Setter = set_59_RadListView_EmptyContentDisplayMode;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.ItemTemplate":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "ItemTemplate", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_60_RadListView_ItemTemplate;
                xamlMember.Setter = set_60_RadListView_ItemTemplate;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.ItemStyle":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "ItemStyle", "Microsoft.UI.Xaml.Style");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_61_RadListView_ItemStyle;
                xamlMember.Setter = set_61_RadListView_ItemStyle;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.ItemStyleSelector":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "ItemStyleSelector", "Microsoft.UI.Xaml.Controls.StyleSelector");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_62_RadListView_ItemStyleSelector;
                xamlMember.Setter = set_62_RadListView_ItemStyleSelector;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.ItemTemplateSelector":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "ItemTemplateSelector", "Microsoft.UI.Xaml.Controls.DataTemplateSelector");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_63_RadListView_ItemTemplateSelector;
                xamlMember.Setter = set_63_RadListView_ItemTemplateSelector;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.Orientation":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "Orientation", "Microsoft.UI.Xaml.Controls.Orientation");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_64_RadListView_Orientation;
                xamlMember.Setter = set_64_RadListView_Orientation;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.ListHeader":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "ListHeader", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_65_RadListView_ListHeader;
                xamlMember.Setter = set_65_RadListView_ListHeader;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.ListFooter":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "ListFooter", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_66_RadListView_ListFooter;
                xamlMember.Setter = set_66_RadListView_ListFooter;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.GroupHeaderTemplate":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "GroupHeaderTemplate", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_67_RadListView_GroupHeaderTemplate;
                xamlMember.Setter = set_67_RadListView_GroupHeaderTemplate;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.GroupHeaderTemplateSelector":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "GroupHeaderTemplateSelector", "Microsoft.UI.Xaml.Controls.DataTemplateSelector");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_68_RadListView_GroupHeaderTemplateSelector;
                xamlMember.Setter = set_68_RadListView_GroupHeaderTemplateSelector;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.GroupHeaderStyle":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "GroupHeaderStyle", "Microsoft.UI.Xaml.Style");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_69_RadListView_GroupHeaderStyle;
                xamlMember.Setter = set_69_RadListView_GroupHeaderStyle;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.GroupHeaderStyleSelector":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "GroupHeaderStyleSelector", "Microsoft.UI.Xaml.Controls.StyleSelector");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_70_RadListView_GroupHeaderStyleSelector;
                xamlMember.Setter = set_70_RadListView_GroupHeaderStyleSelector;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.GroupHeaderDisplayMode":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "GroupHeaderDisplayMode", "Telerik.UI.Xaml.Controls.Data.ListViewGroupHeaderDisplayMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_71_RadListView_GroupHeaderDisplayMode;
                xamlMember.Setter = set_71_RadListView_GroupHeaderDisplayMode;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.CommandService":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "CommandService", "Telerik.UI.Xaml.Controls.Data.ListView.Commands.CommandService");
                xamlMember.Getter = get_72_RadListView_CommandService;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.IncrementalLoadingMode":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "IncrementalLoadingMode", "Telerik.Core.Data.BatchLoadingMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_73_RadListView_IncrementalLoadingMode;
                xamlMember.Setter = set_73_RadListView_IncrementalLoadingMode;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.IncrementalLoadingBufferItemsCount":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "IncrementalLoadingBufferItemsCount", "Int32");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_74_RadListView_IncrementalLoadingBufferItemsCount;
                xamlMember.Setter = set_74_RadListView_IncrementalLoadingBufferItemsCount;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.DisabledStateOpacity":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "DisabledStateOpacity", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_75_RadListView_DisabledStateOpacity;
                xamlMember.Setter = set_75_RadListView_DisabledStateOpacity;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.IsBusyIndicatorEnabled":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "IsBusyIndicatorEnabled", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_76_RadListView_IsBusyIndicatorEnabled;
                xamlMember.Setter = set_76_RadListView_IsBusyIndicatorEnabled;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.ItemsSource":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "ItemsSource", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_77_RadListView_ItemsSource;
                xamlMember.Setter = set_77_RadListView_ItemsSource;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.LayoutDefinition":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "LayoutDefinition", "Telerik.UI.Xaml.Controls.Data.ListView.LayoutDefinitionBase");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_78_RadListView_LayoutDefinition;
                xamlMember.Setter = set_78_RadListView_LayoutDefinition;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.SortDescriptors":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "SortDescriptors", "Telerik.Data.Core.SortDescriptorCollection");
                xamlMember.Getter = get_79_RadListView_SortDescriptors;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.Data.Core.SortDescriptorBase.Comparer":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.Data.Core.SortDescriptorBase");
                XamlMember xamlMember = new XamlMember(this, "Comparer", "System.Collections.IComparer");
                xamlMember.Getter = get_80_SortDescriptorBase_Comparer;
                xamlMember.Setter = set_80_SortDescriptorBase_Comparer;
                return xamlMember;
            }
            case "Telerik.Data.Core.OrderedDescriptor.SortOrder":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.Data.Core.OrderedDescriptor");
                XamlMember xamlMember = new XamlMember(this, "SortOrder", "Telerik.Data.Core.SortOrder");
                xamlMember.Getter = get_81_OrderedDescriptor_SortOrder;
                xamlMember.Setter = set_81_OrderedDescriptor_SortOrder;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.GroupDescriptors":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "GroupDescriptors", "Telerik.Data.Core.GroupDescriptorCollection");
                xamlMember.Getter = get_82_RadListView_GroupDescriptors;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.Data.Core.GroupDescriptorBase.DisplayContent":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.Data.Core.GroupDescriptorBase");
                XamlMember xamlMember = new XamlMember(this, "DisplayContent", "Object");
                xamlMember.Getter = get_83_GroupDescriptorBase_DisplayContent;
                xamlMember.Setter = set_83_GroupDescriptorBase_DisplayContent;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.FilterDescriptors":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "FilterDescriptors", "Telerik.Data.Core.FilterDescriptorCollection");
                xamlMember.Getter = get_84_RadListView_FilterDescriptors;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.AggregateDescriptors":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "AggregateDescriptors", "Telerik.Data.Core.AggregateDescriptorCollection");
                xamlMember.Getter = get_85_RadListView_AggregateDescriptors;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.Data.Core.AggregateDescriptorBase.Format":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.Data.Core.AggregateDescriptorBase");
                XamlMember xamlMember = new XamlMember(this, "Format", "String");
                xamlMember.Getter = get_86_AggregateDescriptorBase_Format;
                xamlMember.Setter = set_86_AggregateDescriptorBase_Format;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.Commands":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "Commands", "Telerik.UI.Xaml.Controls.Primitives.CommandCollection`1<Telerik.UI.Xaml.Controls.Data.RadListView>");
                xamlMember.Getter = get_87_RadListView_Commands;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Primitives.AttachableObject`1<Telerik.UI.Xaml.Controls.Data.RadListView>.Owner":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Primitives.AttachableObject`1<Telerik.UI.Xaml.Controls.Data.RadListView>");
                XamlMember xamlMember = new XamlMember(this, "Owner", "Telerik.UI.Xaml.Controls.Data.RadListView");
                xamlMember.Getter = get_88_AttachableObject_Owner;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.ScrollOffset":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "ScrollOffset", "Double");
                xamlMember.Getter = get_89_RadListView_ScrollOffset;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.CurrentItem":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "CurrentItem", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_90_RadListView_CurrentItem;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.EnsureCurrentItemIntoView":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "EnsureCurrentItemIntoView", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_91_RadListView_EnsureCurrentItemIntoView;
                xamlMember.Setter = set_91_RadListView_EnsureCurrentItemIntoView;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.IsSynchronizedWithCurrentItem":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "IsSynchronizedWithCurrentItem", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_92_RadListView_IsSynchronizedWithCurrentItem;
                xamlMember.Setter = set_92_RadListView_IsSynchronizedWithCurrentItem;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.ItemRemovedAnimation":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "ItemRemovedAnimation", "Telerik.Core.RadAnimation");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_93_RadListView_ItemRemovedAnimation;
                xamlMember.Setter = set_93_RadListView_ItemRemovedAnimation;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.ItemAddedAnimation":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "ItemAddedAnimation", "Telerik.Core.RadAnimation");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_94_RadListView_ItemAddedAnimation;
                xamlMember.Setter = set_94_RadListView_ItemAddedAnimation;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.ItemAnimationMode":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "ItemAnimationMode", "Telerik.UI.Xaml.Controls.Data.ItemAnimationMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_95_RadListView_ItemAnimationMode;
                xamlMember.Setter = set_95_RadListView_ItemAnimationMode;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.ItemSwipeDirection":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "ItemSwipeDirection", "Telerik.UI.Xaml.Controls.Data.ListViewItemSwipeDirection");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_96_RadListView_ItemSwipeDirection;
                xamlMember.Setter = set_96_RadListView_ItemSwipeDirection;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.IsPullToRefreshEnabled":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "IsPullToRefreshEnabled", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_97_RadListView_IsPullToRefreshEnabled;
                xamlMember.Setter = set_97_RadListView_IsPullToRefreshEnabled;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.PullToRefreshScrollMode":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "PullToRefreshScrollMode", "Telerik.UI.Xaml.Controls.Data.ListView.PullToRefreshScrollMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_98_RadListView_PullToRefreshScrollMode;
                xamlMember.Setter = set_98_RadListView_PullToRefreshScrollMode;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.IsPullToRefreshActive":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "IsPullToRefreshActive", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_99_RadListView_IsPullToRefreshActive;
                xamlMember.Setter = set_99_RadListView_IsPullToRefreshActive;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.IsItemReorderEnabled":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "IsItemReorderEnabled", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_100_RadListView_IsItemReorderEnabled;
                xamlMember.Setter = set_100_RadListView_IsItemReorderEnabled;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.ReorderMode":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "ReorderMode", "Telerik.UI.Xaml.Controls.Data.ListViewReorderMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_101_RadListView_ReorderMode;
                xamlMember.Setter = set_101_RadListView_ReorderMode;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.SelectedItems":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "SelectedItems", "Telerik.Core.BindableCollection`1<Object>");
                xamlMember.Getter = get_102_RadListView_SelectedItems;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.SelectedItem":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "SelectedItem", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_103_RadListView_SelectedItem;
                xamlMember.Setter = set_103_RadListView_SelectedItem;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.SelectionMode":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "SelectionMode", "Telerik.UI.Xaml.Controls.Data.ListView.DataControlsSelectionMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_104_RadListView_SelectionMode;
                xamlMember.Setter = set_104_RadListView_SelectionMode;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.ItemSwipeThreshold":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "ItemSwipeThreshold", "Double");
                xamlMember.Getter = get_105_RadListView_ItemSwipeThreshold;
                xamlMember.Setter = set_105_RadListView_ItemSwipeThreshold;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.ItemSwipeOffset":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "ItemSwipeOffset", "Microsoft.UI.Xaml.Thickness");
                xamlMember.Getter = get_106_RadListView_ItemSwipeOffset;
                xamlMember.Setter = set_106_RadListView_ItemSwipeOffset;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.IsActionOnSwipeEnabled":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "IsActionOnSwipeEnabled", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_107_RadListView_IsActionOnSwipeEnabled;
                xamlMember.Setter = set_107_RadListView_IsActionOnSwipeEnabled;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Data.RadListView.SwipeActionContent":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Data.RadListView");
                XamlMember xamlMember = new XamlMember(this, "SwipeActionContent", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_108_RadListView_SwipeActionContent;
                xamlMember.Setter = set_108_RadListView_SwipeActionContent;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.RadControl.CurrentVisualState":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.RadControl");
                XamlMember xamlMember = new XamlMember(this, "CurrentVisualState", "String");
                xamlMember.Getter = get_109_RadControl_CurrentVisualState;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Primitives.BusyIndicator.BusyIndicatorAnimationAdapter.Animation":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Primitives.BusyIndicator.BusyIndicatorAnimationAdapter");
                XamlMember xamlMember = new XamlMember(this, "Animation", "Microsoft.UI.Xaml.Media.Animation.Storyboard");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_110_BusyIndicatorAnimationAdapter_Animation;
                xamlMember.Setter = set_110_BusyIndicatorAnimationAdapter_Animation;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu.Items":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu");
                XamlMember xamlMember = new XamlMember(this, "Items", "Telerik.Core.BindableCollection`1<Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem>");
                xamlMember.Getter = get_111_RadRadialMenu_Items;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem.ChildItems":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem");
                XamlMember xamlMember = new XamlMember(this, "ChildItems", "Telerik.Core.BindableCollection`1<Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem>");
                xamlMember.Getter = get_112_RadialMenuItem_ChildItems;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem.ToolTipContent":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem");
                XamlMember xamlMember = new XamlMember(this, "ToolTipContent", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_113_RadialMenuItem_ToolTipContent;
                xamlMember.Setter = set_113_RadialMenuItem_ToolTipContent;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem.CommandParameter":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem");
                XamlMember xamlMember = new XamlMember(this, "CommandParameter", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_114_RadialMenuItem_CommandParameter;
                xamlMember.Setter = set_114_RadialMenuItem_CommandParameter;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem.IsEnabled":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem");
                XamlMember xamlMember = new XamlMember(this, "IsEnabled", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_115_RadialMenuItem_IsEnabled;
                xamlMember.Setter = set_115_RadialMenuItem_IsEnabled;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem.Command":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem");
                XamlMember xamlMember = new XamlMember(this, "Command", "System.Windows.Input.ICommand");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_116_RadialMenuItem_Command;
                xamlMember.Setter = set_116_RadialMenuItem_Command;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem.ParentItem":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem");
                XamlMember xamlMember = new XamlMember(this, "ParentItem", "Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem");
                xamlMember.Getter = get_117_RadialMenuItem_ParentItem;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem.IsSelected":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem");
                XamlMember xamlMember = new XamlMember(this, "IsSelected", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_118_RadialMenuItem_IsSelected;
                xamlMember.Setter = set_118_RadialMenuItem_IsSelected;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem.GroupName":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem");
                XamlMember xamlMember = new XamlMember(this, "GroupName", "String");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_119_RadialMenuItem_GroupName;
                xamlMember.Setter = set_119_RadialMenuItem_GroupName;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem.Selectable":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem");
                XamlMember xamlMember = new XamlMember(this, "Selectable", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_120_RadialMenuItem_Selectable;
                xamlMember.Setter = set_120_RadialMenuItem_Selectable;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem.Deselectable":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem");
                XamlMember xamlMember = new XamlMember(this, "Deselectable", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_121_RadialMenuItem_Deselectable;
                xamlMember.Setter = set_121_RadialMenuItem_Deselectable;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem.Header":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem");
                XamlMember xamlMember = new XamlMember(this, "Header", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_122_RadialMenuItem_Header;
                xamlMember.Setter = set_122_RadialMenuItem_Header;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem.IconContent":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem");
                XamlMember xamlMember = new XamlMember(this, "IconContent", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_123_RadialMenuItem_IconContent;
                xamlMember.Setter = set_123_RadialMenuItem_IconContent;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem.ContentSectorBackground":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadialMenuItem");
                XamlMember xamlMember = new XamlMember(this, "ContentSectorBackground", "Microsoft.UI.Xaml.Media.Brush");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_124_RadialMenuItem_ContentSectorBackground;
                xamlMember.Setter = set_124_RadialMenuItem_ContentSectorBackground;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu.ShowToolTip":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu");
                XamlMember xamlMember = new XamlMember(this, "ShowToolTip", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_125_RadRadialMenu_ShowToolTip;
                xamlMember.Setter = set_125_RadRadialMenu_ShowToolTip;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu.IsOpen":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu");
                XamlMember xamlMember = new XamlMember(this, "IsOpen", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_126_RadRadialMenu_IsOpen;
                xamlMember.Setter = set_126_RadRadialMenu_IsOpen;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu.StartAngle":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu");
                XamlMember xamlMember = new XamlMember(this, "StartAngle", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_127_RadRadialMenu_StartAngle;
                xamlMember.Setter = set_127_RadRadialMenu_StartAngle;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu.InnerNavigationRadiusFactor":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu");
                XamlMember xamlMember = new XamlMember(this, "InnerNavigationRadiusFactor", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_128_RadRadialMenu_InnerNavigationRadiusFactor;
                xamlMember.Setter = set_128_RadRadialMenu_InnerNavigationRadiusFactor;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu.InnerRadiusFactor":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu");
                XamlMember xamlMember = new XamlMember(this, "InnerRadiusFactor", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_129_RadRadialMenu_InnerRadiusFactor;
                xamlMember.Setter = set_129_RadRadialMenu_InnerRadiusFactor;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu.OuterRadiusFactor":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu");
                XamlMember xamlMember = new XamlMember(this, "OuterRadiusFactor", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_130_RadRadialMenu_OuterRadiusFactor;
                xamlMember.Setter = set_130_RadRadialMenu_OuterRadiusFactor;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu.ContentMenuBackgroundStyle":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu");
                XamlMember xamlMember = new XamlMember(this, "ContentMenuBackgroundStyle", "Microsoft.UI.Xaml.Style");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_131_RadRadialMenu_ContentMenuBackgroundStyle;
                xamlMember.Setter = set_131_RadRadialMenu_ContentMenuBackgroundStyle;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu.NavigationMenuBackgroundStyle":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu");
                XamlMember xamlMember = new XamlMember(this, "NavigationMenuBackgroundStyle", "Microsoft.UI.Xaml.Style");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_132_RadRadialMenu_NavigationMenuBackgroundStyle;
                xamlMember.Setter = set_132_RadRadialMenu_NavigationMenuBackgroundStyle;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu.CommandService":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu");
                XamlMember xamlMember = new XamlMember(this, "CommandService", "Telerik.UI.Xaml.Controls.Navigation.Menu.CommandService");
                xamlMember.Getter = get_133_RadRadialMenu_CommandService;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu.Commands":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu");
                XamlMember xamlMember = new XamlMember(this, "Commands", "Telerik.UI.Xaml.Controls.Primitives.CommandCollection`1<Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu>");
                xamlMember.Getter = get_134_RadRadialMenu_Commands;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Primitives.AttachableObject`1<Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu>.Owner":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Primitives.AttachableObject`1<Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu>");
                XamlMember xamlMember = new XamlMember(this, "Owner", "Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu");
                xamlMember.Getter = get_135_AttachableObject_Owner;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu.TargetElement":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadRadialMenu");
                XamlMember xamlMember = new XamlMember(this, "TargetElement", "Microsoft.UI.Xaml.FrameworkElement");
                xamlMember.Getter = get_136_RadRadialMenu_TargetElement;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Navigation.RadialMenuTriggerBehavior.AttachTriggers":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Navigation.RadialMenuTriggerBehavior");
                XamlMember xamlMember = new XamlMember(this, "AttachTriggers", "Telerik.UI.Xaml.Controls.Navigation.RadialMenuAttachTriggers");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_137_RadialMenuTriggerBehavior_AttachTriggers;
                xamlMember.Setter = set_137_RadialMenuTriggerBehavior_AttachTriggers;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Primitives.AttachableObject`1<Microsoft.UI.Xaml.FrameworkElement>.Owner":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Primitives.AttachableObject`1<Microsoft.UI.Xaml.FrameworkElement>");
                XamlMember xamlMember = new XamlMember(this, "Owner", "Microsoft.UI.Xaml.FrameworkElement");
                xamlMember.Getter = get_138_AttachableObject_Owner;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Chart.ChartAnnotationLabelDefinition.Format":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Chart.ChartAnnotationLabelDefinition");
                XamlMember xamlMember = new XamlMember(this, "Format", "String");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_139_ChartAnnotationLabelDefinition_Format;
                xamlMember.Setter = set_139_ChartAnnotationLabelDefinition_Format;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Chart.ChartAnnotationLabelDefinition.LabelTemplate":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Chart.ChartAnnotationLabelDefinition");
                XamlMember xamlMember = new XamlMember(this, "LabelTemplate", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_140_ChartAnnotationLabelDefinition_LabelTemplate;
                xamlMember.Setter = set_140_ChartAnnotationLabelDefinition_LabelTemplate;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Chart.ChartAnnotationLabelDefinition.DefaultVisualStyle":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Chart.ChartAnnotationLabelDefinition");
                XamlMember xamlMember = new XamlMember(this, "DefaultVisualStyle", "Microsoft.UI.Xaml.Style");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_141_ChartAnnotationLabelDefinition_DefaultVisualStyle;
                xamlMember.Setter = set_141_ChartAnnotationLabelDefinition_DefaultVisualStyle;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Chart.ChartAnnotationLabelDefinition.Location":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Chart.ChartAnnotationLabelDefinition");
                XamlMember xamlMember = new XamlMember(this, "Location", "Telerik.UI.Xaml.Controls.Chart.ChartAnnotationLabelLocation");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_142_ChartAnnotationLabelDefinition_Location;
                xamlMember.Setter = set_142_ChartAnnotationLabelDefinition_Location;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Chart.ChartAnnotationLabelDefinition.HorizontalAlignment":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Chart.ChartAnnotationLabelDefinition");
                XamlMember xamlMember = new XamlMember(this, "HorizontalAlignment", "Microsoft.UI.Xaml.HorizontalAlignment");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_143_ChartAnnotationLabelDefinition_HorizontalAlignment;
                xamlMember.Setter = set_143_ChartAnnotationLabelDefinition_HorizontalAlignment;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Chart.ChartAnnotationLabelDefinition.VerticalAlignment":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Chart.ChartAnnotationLabelDefinition");
                XamlMember xamlMember = new XamlMember(this, "VerticalAlignment", "Microsoft.UI.Xaml.VerticalAlignment");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_144_ChartAnnotationLabelDefinition_VerticalAlignment;
                xamlMember.Setter = set_144_ChartAnnotationLabelDefinition_VerticalAlignment;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Chart.ChartAnnotationLabelDefinition.HorizontalOffset":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Chart.ChartAnnotationLabelDefinition");
                XamlMember xamlMember = new XamlMember(this, "HorizontalOffset", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_145_ChartAnnotationLabelDefinition_HorizontalOffset;
                xamlMember.Setter = set_145_ChartAnnotationLabelDefinition_HorizontalOffset;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Chart.ChartAnnotationLabelDefinition.VerticalOffset":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Chart.ChartAnnotationLabelDefinition");
                XamlMember xamlMember = new XamlMember(this, "VerticalOffset", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_146_ChartAnnotationLabelDefinition_VerticalOffset;
                xamlMember.Setter = set_146_ChartAnnotationLabelDefinition_VerticalOffset;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Chart.ChartPalette.Name":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Chart.ChartPalette");
                XamlMember xamlMember = new XamlMember(this, "Name", "String");
                xamlMember.Getter = get_147_ChartPalette_Name;
                xamlMember.Setter = set_147_ChartPalette_Name;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Chart.ChartPalette.FillEntries":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Chart.ChartPalette");
                XamlMember xamlMember = new XamlMember(this, "FillEntries", "Telerik.UI.Xaml.Controls.Chart.PaletteEntryCollection");
                xamlMember.Getter = get_148_ChartPalette_FillEntries;
                xamlMember.Setter = set_148_ChartPalette_FillEntries;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Chart.PaletteEntryCollection.Brushes":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Chart.PaletteEntryCollection");
                XamlMember xamlMember = new XamlMember(this, "Brushes", "System.Collections.Generic.List`1<Microsoft.UI.Xaml.Media.Brush>");
                xamlMember.Getter = get_149_PaletteEntryCollection_Brushes;
                xamlMember.SetIsReadOnly();
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Chart.ChartPalette.SpecialFillEntries":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Chart.ChartPalette");
                XamlMember xamlMember = new XamlMember(this, "SpecialFillEntries", "Telerik.UI.Xaml.Controls.Chart.PaletteEntryCollection");
                xamlMember.Getter = get_150_ChartPalette_SpecialFillEntries;
                xamlMember.Setter = set_150_ChartPalette_SpecialFillEntries;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Chart.ChartPalette.StrokeEntries":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Chart.ChartPalette");
                XamlMember xamlMember = new XamlMember(this, "StrokeEntries", "Telerik.UI.Xaml.Controls.Chart.PaletteEntryCollection");
                xamlMember.Getter = get_151_ChartPalette_StrokeEntries;
                xamlMember.Setter = set_151_ChartPalette_StrokeEntries;
                return xamlMember;
            }
            case "Telerik.UI.Xaml.Controls.Chart.ChartPalette.SpecialStrokeEntries":
            {
                var parentType = (XamlUserType)GetXamlTypeByName("Telerik.UI.Xaml.Controls.Chart.ChartPalette");
                XamlMember xamlMember = new XamlMember(this, "SpecialStrokeEntries", "Telerik.UI.Xaml.Controls.Chart.PaletteEntryCollection");
                xamlMember.Getter = get_152_ChartPalette_SpecialStrokeEntries;
                xamlMember.Setter = set_152_ChartPalette_SpecialStrokeEntries;
                return xamlMember;
            }
            }
            return null;
        }
    }
}

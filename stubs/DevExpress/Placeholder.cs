namespace DevExpress.LookAndFeel { }

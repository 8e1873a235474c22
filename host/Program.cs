// Plays the browser plug-in's part: starts the application, prints what it shows, stops it.
using System;
using AxisXRetemplate_ManualSeriesMappings;

App app = new App();
app.Start();
Console.Write(app.Show());
app.Stop();

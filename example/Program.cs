// The start: the device launches the app's launcher activity, as a tap on its icon does.
Android.Emulator.Launch(typeof(Actores.Droid.LauncherActivity));

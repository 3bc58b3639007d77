// Stand-in for the JZ real-name platform, a government server that cannot be reached from here.
// It serves POST /foreign/upload/check as the platform does, keeps what it receives in memory,
// and serves the files of wwwroot/ as the photo host.
JzPlatform.PlatformApp.Create(args).Run();

using System;

public class ar : Google.Developers.JavaObjWrapper
{
	public ar(System.IntPtr jobj) : base(jobj)
	{
	}
}

public class ͼ̊ͼ͔̠ : Google.Developers.JavaObjWrapper, ʣʼ̹̻ͱ
{
	public ͼ̊ͼ͔̠(System.IntPtr jobj) : base(jobj)
	{
	}
}

public interface ʣʼ̹̻ͱ
{
}

public interface ʭͩʽʔˍ
{
}

public interface ͷʢ̿ˢ̐
{
}

/// <summary>The payment channels: the payment SDK's own (SMS) and the third-party ones.</summary>
public enum EN_PAYMENT
{
	Sms = 1,
	Alipay = 2,
	Wechat = 3,
}

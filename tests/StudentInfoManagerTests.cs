/*
 * Checks how StudentInfoManager.IsVIP is derived from a service list by setting IsLogin and the
 * list directly on a new component, without going through a login.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StudentInfoManagerTests
{
    static StudentService Service(string effect, string product, string service)
    {
        return new StudentService { IsEffect = effect, ProductId = product, ServiceId = service };
    }

    static bool VipAfter(List<StudentService> services)
    {
        // Fresh resets the engine, so each call gets a new manager that shares nothing with
        // earlier calls.
        World.Fresh();
        StudentInfoManager manager = new GameObject("StudentInfoManager").AddComponent<StudentInfoManager>();
        manager.IsLogin = true;
        manager.StudentServiceList = services;
        return manager.IsVIP;
    }

    [Fact]
    public void OnlyAnEffectiveVipServiceOfThisProductMakesAVip()
    {
        string product = GlobalStaticParameter.GLOBAL_PRODUCTCODE, vip = GlobalStaticParameter.GLOBAL_PRODUCT_VIPCODE;
        // One effective entry ("1") is enough for VIP even when another entry is not effective; a
        // wrong effect flag, product code or service code, or a null list, gives no VIP.
        Assert.True(VipAfter(new List<StudentService> { Service("0", product, vip), Service("1", product, vip) }));
        Assert.False(VipAfter(new List<StudentService> { Service("0", product, vip) }));
        Assert.False(VipAfter(new List<StudentService> { Service("1", "OTHER", vip) }));
        Assert.False(VipAfter(new List<StudentService> { Service("1", product, "BOOK") }));
        Assert.False(VipAfter(null));
    }
}

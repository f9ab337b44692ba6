/*
 * Static routines for the error function, its complement, the normal distribution function and
 * their inverses, each built from rational approximations evaluated by Horner's rule. erf and erfc
 * call each other by range. erf calls erfc only with an argument of at least 0.5, and erfc calls
 * erf only with an argument below 0.5, so the recursion stops after one hop. normaldistribution
 * rescales its argument and calls erf. inverf maps its input to a probability and calls
 * invnormaldistribution, which works on its own. Every range test casts the InterReg.Real value to
 * double before comparing.
 */
using System;

internal class normaldistr
{
    /*************************************************************************
    Error function

    The integral is

                              x 
                               -
                    2         | |          2
      erf(x)  =  --------     |    exp( - t  ) dt.
                 sqrt(pi)   | |
                             -
                              0

    For 0 <= |x| < 0.5, erf(x) = x * P4(x**2)/Q5(x**2); otherwise
    erf(x) = 1 - erfc(x).




    ACCURACY:

                         Relative error:
    arithmetic   domain     # trials      peak         rms
       DEC       0,1         14000       1.7e-17     2.4e-18
       IEEE      0,1         30000       1.5e-16     2.5e-17
    *************************************************************************/
    public static InterReg.Real erf(InterReg.Real x)
    {
        InterReg.Real Result = 0;
        InterReg.Real x2 = 0;
        InterReg.Real s = 0;
        InterReg.Real p = 0;
        InterReg.Real q = 0;

        // The sign is set aside and the work is done on |x|, since erf(-x) = -erf(x). Both later
        // branches multiply by s to restore it.
        s = InterReg.Real.Sign(x);
        x = InterReg.Real.Abs(x);
        // Below 0.5 the odd form x*P(x2)/Q(x2) is used. Each line of p and q folds one more
        // coefficient in by Horner's rule, starting from the highest power.
        if( (double) (x) < (double) (0.5) )
        {
            x2 = x*x;
            p = (InterReg.Real)0.007547728033418631287834;
            p = 0.288805137207594084924010+x2*p;
            p = 14.3383842191748205576712+x2*p;
            p = 38.0140318123903008244444+x2*p;
            p = 3017.82788536507577809226+x2*p;
            p = 7404.07142710151470082064+x2*p;
            p = 80437.3630960840181457565+x2*p;
            q = 0;
            q = 1.00000000000000000000000+x2*q;
            q = 38.0190713951939403753468+x2*q;
            q = 658.070155459240506326937+x2*q;
            q = 6379.60017324428279487120+x2*q;
            q = 34216.5257924628539769006+x2*q;
            q = 80437.3630960840181417714+x2*q;
            // Because the factor x is present, an input of 0 gives 0 whatever s is.
            Result = s*1.1283791670955125738961589031*x*p/q;
            return Result;
        }
        // From 10 up, the result is just ±1. This matches erfc, which returns 0 from the same
        // bound.
        if( (double) (x)>=(double) (10) )
        {
            Result = s;
            return Result;
        }
        // Here 0.5 <= x < 10, so erfc takes its own rational branch and never calls back into erf.
        Result = s*(1-erfc(x));
        return Result;
    }


    /*************************************************************************
    Complementary error function

     1 - erf(x) =

                               inf. 
                                 -
                      2         | |          2
       erfc(x)  =  --------     |    exp( - t  ) dt
                   sqrt(pi)   | |
                               -
                                x


    For small x, erfc(x) = 1 - erf(x); otherwise rational
    approximations are computed.




    ACCURACY:

                         Relative error:
    arithmetic   domain     # trials      peak         rms
       DEC       0,26.6417    13000       1.5e-17     2.2e-18
       IEEE      0,26.6417    30000       1.3e-14     1.4e-15
    *************************************************************************/
    public static InterReg.Real erfc(InterReg.Real x)
    {
        InterReg.Real Result = 0;
        InterReg.Real p = 0;
        InterReg.Real q = 0;


        // Negative input uses the reflection erfc(-x) = 2 - erfc(x). The negated argument is
        // positive, so the inner call never reflects again.
        if( (double) (x)<(double) (0) )
        {
            Result = 2-erfc(InterReg.Real.Negate(x));
            return Result;
        }
        // For 0 <= x < 0.5 the value comes from erf. erf then takes its polynomial branch because
        // x < 0.5, so the two functions do not loop.
        if( (double) (x)<(double) (0.5) )
        {
            Result = 1-erf(x);
            return Result;
        }
        // From 10 up the value is cut to 0 rather than computed.
        if( (double) (x)>=(double) (10) )
        {
            Result = 0;
            return Result;
        }
        // P has eight coefficients and Q nine, both in x itself rather than in x squared. They are
        // built by Horner's rule from the highest power.
        p = 0;
        p = 0.5641877825507397413087057563+x*p;
        p = 9.67580788298726574532388088+x*p;
        p = 77.0816173036842889935901175+x*p;
        p = 368.519615471001061177306002+x*p;
        p = 1143.26207070388608235559010+x*p;
        p = 2320.43959025163529698421131+x*p;
        p = 2898.02932921676569286893142+x*p;
        p = 1826.33488422951131024929331+x*p;
        q = 1.00000000000000000000000000+x*q;
        q = 17.1498094362760768900405853+x*q;
        q = 137.125596050062274977099211+x*q;
        q = 661.736120710765442220462892+x*q;
        q = 2094.38436778953977536522352+x*q;
        q = 4429.61280388368300217060616+x*q;
        q = 6089.54242327244436941270880+x*q;
        q = 4958.82756472113967198317493+x*q;
        q = 1826.33488422951131026410773+x*q;
        // The rational ratio is scaled by Exp of minus Sqr(x). This branch covers only 0.5 <= x <
        // 10.
        Result = InterReg.Real.Exp(-InterReg.Real.Sqr(x))*p/q;
        return Result;
    }


    /*************************************************************************
    Normal distribution function

    Returns the area under the Gaussian probability density
    function, integrated from minus infinity to x:

                               x
                -               
               | |          2
     F(x)  =  |    exp(-t /2) dt
              | |             
               -             
             -inf.  
    
               1   x      -t2            
             = ---- |  exp(  --)dt
             sqrt(2pi)  |      2           
                        -           
                      -inf.        

             = ( 1 + erf(z) ) / 2
             = erfc(z) / 2
    
    where z = x/sqrt(2). Computation is via the functions
    erf and erfc.


    ACCURACY:

                         Relative error:
    arithmetic   domain     # trials      peak         rms
       IEEE     -13,0        30000       3.4e-14     6.7e-15
    *************************************************************************/
    public static InterReg.Real normaldistribution(InterReg.Real x)
    {
        InterReg.Real Result = 0;

        // F(x) = (1 + erf(x/√2))/2. For example, x = 0 gives erf(0) = 0 and a result of 0.5.
        Result = 0.5*(erf(x/InterReg.Real.Sqrt(2))+1);
        return Result;
    }


    /*************************************************************************
    Inverse of the error function

    Cumulative of the normal distribution function
    (probability integral) is

    ERF:
    
          x 
          -
         | |          2
        |   exp( - t ) dt.
      | |
      -
      0


    INVERSERF:

    Finds x such as

    ERF(x) = E.
    
    ACCURACY:

                 Absolute error:
    arithmetic   domain     # trials      peak         rms
       IEEE      -0.99..0.99  30000       2.0e-16     1.9e-16
    *************************************************************************/
    public static InterReg.Real inverf(InterReg.Real e)
    {
        InterReg.Real Result = 0;

        // erf(z) = e holds when F(z·√2) = (e+1)/2, so the quantile of (e+1)/2 is divided by √2.
        // For example, e = 0 gives y0 = 0.5, a quantile of 0 and a result of 0.
        Result = invnormaldistribution(0.5*(e+1))/InterReg.Real.Sqrt(2);
        return Result;
    }


    /*************************************************************************
    Inverse of the probability function of the normal distribution

    Cumulative of the normal distribution function
    (probability integral) is


    F(x) = integrate(Gaussian, t=-Inf..x),

    where
                  1          2
    Gaussian = --------- * exp(-t /2)
               sqrt(2*pi)


    Finds argument X to the function F(x):

    F(x) = Y,

    Arguments:
    
        Y     -           value in the closed interval [0,1]


    Result:

        X      -           argument such that F(X) = Y



    Domain:

        [0, 1]

                                       
    ACCURACY:

        Relative error:
    arithmetic   domain     # trials      peak         rms
       IEEE      0.001,0.999   10000       3.7e-15     5.9e-16
    *************************************************************************/
    public static InterReg.Real invnormaldistribution(InterReg.Real y0)
    {
        InterReg.Real Result = 0;
        InterReg.Real expm2 = 0;
        InterReg.Real s2pi = 0;
        InterReg.Real x = 0;
        InterReg.Real y = 0;
        InterReg.Real z = 0;
        InterReg.Real y2 = 0;
        InterReg.Real x0 = 0;
        InterReg.Real x1 = 0;
        int code = 0;
        InterReg.Real p0 = 0;
        InterReg.Real q0 = 0;
        InterReg.Real p1 = 0;
        InterReg.Real q1 = 0;
        InterReg.Real p2 = 0;
        InterReg.Real q2 = 0;

        expm2 = (InterReg.Real)0.1353352832366126918939994948;
        s2pi = (InterReg.Real)2.50662827463100050242E0;
        // Inputs at or outside the ends of [0,1] return the negated or positive MaxRealNumber
        // constant rather than an infinity. An input of exactly 0 or 1 lands here.
        if( (double) (y0)<=(double) (0) )
        {
            Result = -AP.Math.MaxRealNumber;
            return Result;
        }
        if( (double) (y0)>=(double) (1) )
        {
            Result = AP.Math.MaxRealNumber;
            return Result;
        }
        // code = 1 marks the lower tail, whose result must come out negative. In the upper tail, y
        // is replaced by 1 - y so the same formulas apply, and code = 0 keeps the result positive.
        code = 1;
        y = y0;
        if( (double) (y)>(double) (1.0-expm2) )
        {
            y = 1.0-y;
            code = 0;
        }
        // Central region: y is shifted by 0.5 and the result is y + y·y2·P(y2)/Q(y2), scaled by
        // s2pi. For example, y0 = 0.5 gives y = 0 and therefore x = 0.
        if( (double) (y)>(double) (expm2) )
        {
            y = y-0.5;
            y2 = y*y;
            p0 = (InterReg.Real)(-59.9633501014107895267E0);
            p0 = (InterReg.Real)98.0010754185999661536E0+y2*p0;
            p0 = (InterReg.Real)(-56.6762857469070293439E0)+y2*p0;
            p0 = (InterReg.Real)13.9312609387279679503E0+y2*p0;
            p0 = (InterReg.Real)(-1.23916583867381258016E0)+y2*p0;
            q0 = 1;
            q0 = (InterReg.Real)1.95448858338141759834E0+y2*q0;
            q0 = (InterReg.Real)4.67627912898881538453E0+y2*q0;
            q0 = (InterReg.Real)86.3602421390890590575E0+y2*q0;
            q0 = (InterReg.Real)(-225.462687854119370527E0)+y2*q0;
            q0 = (InterReg.Real)200.260212380060660359E0+y2*q0;
            q0 = (InterReg.Real)(-82.0372256168333339912E0)+y2*q0;
            q0 = (InterReg.Real)15.9056225126211695515E0+y2*q0;
            q0 = (InterReg.Real)(-1.18331621121330003142E0)+y2*q0;
            x = y+y*y2*p0/q0;
            x = x*s2pi;
            Result = x;
            return Result;
        }
        // Tail region: y lies strictly between 0 and 1 here, so Log(y) is negative and the square
        // root gets a positive argument. Smaller y gives larger x.
        x = InterReg.Real.Sqrt(InterReg.Real.Negate((InterReg.Real)2.0*InterReg.Real.Log(y)));
        // x0 is a first estimate from x. It is then corrected by x1, a rational function of z =
        // 1/x.
        x0 = x-InterReg.Real.Log(x)/x;
        z = (InterReg.Real)1.0/x;
        // Two coefficient sets split the tail at x = 8. The else branch serves the more extreme
        // probabilities.
        if( (double) (x)<(double) (8.0) )
        {
            p1 = (InterReg.Real)4.05544892305962419923E0;
            p1 = (InterReg.Real)31.5251094599893866154E0+z*p1;
            p1 = (InterReg.Real)57.1628192246421288162E0+z*p1;
            p1 = (InterReg.Real)44.0805073893200834700E0+z*p1;
            p1 = (InterReg.Real)14.6849561928858024014E0+z*p1;
            p1 = (InterReg.Real)2.18663306850790267539E0+z*p1;
            p1 = (InterReg.Real)(-0.140256079171354495785E0)+z*p1;
            p1 = (InterReg.Real)(-0.0350424626827848203418E0)+z*p1;
            p1 = (InterReg.Real)(-0.000857456785154685413611E0)+z*p1;
            q1 = 1;
            q1 = (InterReg.Real)15.7799883256466749731E0+z*q1;
            q1 = (InterReg.Real)45.3907635128879210584E0+z*q1;
            q1 = (InterReg.Real)41.3172038254672030440E0+z*q1;
            q1 = (InterReg.Real)15.0425385692907503408E0+z*q1;
            q1 = (InterReg.Real)2.50464946208309415979E0+z*q1;
            q1 = (InterReg.Real)(-0.142182922854787788574E0)+z*q1;
            q1 = (InterReg.Real)(-0.0380806407691578277194E0)+z*q1;
            q1 = (InterReg.Real)(-0.000933259480895457427372E0)+z*q1;
            x1 = z*p1/q1;
        }
        else
        {
            p2 = (InterReg.Real)3.23774891776946035970E0;
            p2 = (InterReg.Real)6.91522889068984211695E0+z*p2;
            p2 = (InterReg.Real)3.93881025292474443415E0+z*p2;
            p2 = (InterReg.Real)1.33303460815807542389E0+z*p2;
            p2 = (InterReg.Real)0.201485389549179081538E0+z*p2;
            p2 = (InterReg.Real)0.0123716634817820021358E0+z*p2;
            p2 = (InterReg.Real)0.000301581553508235416007E0+z*p2;
            p2 = (InterReg.Real)0.00000265806974686737550832E0+z*p2;
            p2 = (InterReg.Real)0.0000000062397453918483392032E0+z*p2;
            q2 = 1;
            q2 = (InterReg.Real)6.02427039364742014255E0+z*q2;
            q2 = (InterReg.Real)3.67983563856160859403E0+z*q2;
            q2 = (InterReg.Real)1.37702099489081330271E0+z*q2;
            q2 = (InterReg.Real)0.216236993594496635890E0+z*q2;
            q2 = (InterReg.Real)0.0134204006088543189037E0+z*q2;
            q2 = (InterReg.Real)0.000328014464682127739104E0+z*q2;
            q2 = (InterReg.Real)0.00000289247864745380683936E0+z*q2;
            q2 = (InterReg.Real)0.000000000679019408009981273844E0+z*q2;
            x1 = z*p2/q2;
        }
        // The lower tail, code = 1, is negated here. In the upper tail the reflected y gives a
        // positive quantile directly.
        x = x0-x1;
        if( code!=0 )
        {
            x = -x;
        }
        Result = x;
        return Result;
    }
}
